/*
 * Finds Point paths on a settable IGrid, either directly or through the Begin/End async pattern,
 * where EndFindPath takes BeginFindPath's IAsyncResult.
 */
using System;
using System.Collections.Generic;
using Mineria.Data;

public interface IPathfinder
{
	IGrid GetGrid ();
	void SetGrid (IGrid grid);
	List<Point> FindPath (int startX, int startY, int endX, int endY, int width, int height);
	IAsyncResult BeginFindPath (int startX, int startY, int endX, int endY, int width, int height, object state);
	List<Point> EndFindPath (IAsyncResult result);
}
