/*
 * Extends IAsyncResult with Begin, whose parameters match IPathfinder.BeginFindPath plus an IGrid,
 * and Complete.
 */
using System;

public interface IAsyncBattleOperation : IAsyncResult
{
	void Begin (int startX, int startY, int endX, int endY, int width, int height, IGrid grid, object state);
	void Complete ();
}
