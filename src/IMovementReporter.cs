/*
 * Callback receiving a unit object, long time and Fix64Point path, passed into StartBattleTurn.
 */
using System.Collections.Generic;
using Mineria.Data;

public interface IMovementReporter
{
	void ReportMovement (object unit, long time, List<Fix64Point> path);
}
