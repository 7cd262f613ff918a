/*
 * Read-only view of a battle's engine list, grids, view offset and limits, plus deployment, route
 * queries, unit strength and value lookups, and turn starting. PlanRoute and EstimateRoute share
 * one signature and return type.
 */
using System.Collections.Generic;
using Mineria.Data;

public interface IBattleSimulation
{
	IObservableList Engine { get; }
	int CommandDelay { get; }
	IGrid AttackerGrid { get; }
	IGrid DefenderGrid { get; }
	int ViewOffsetX { get; }
	int ViewOffsetY { get; }
	float AttackerPowerToHonorRatio { get; }
	int MaxUnitsOnBattleField { get; }
	ArmyLoadInfo ArmyLoad { get; }
	void Deploy (int side, int unitType, int x, int y, int count, int level);
	List<PathStep> PlanRoute (int side, int unitId, Fix64Point target, Fix64 range);
	List<PathStep> EstimateRoute (int side, int unitId, Fix64Point target, Fix64 range);
	List<PathStep> CollectInRect (int side, int unitId, Fix64Rect area);
	int GetUnitStrength (int unitId);
	int GetUnitValue (int unitId);
	/// <summary>
	/// Returns a plain object and receives the IMovementReporter whose ReportMovement gets a unit,
	/// time and path.
	/// </summary>
	object StartBattleTurn (int turn, int side, int unitId, int startX, int startY, int targetX, int targetY, IMovementReporter reporter);
}
