/*
 * Unit stat accessors with copying from snapshots or units; IComparable allows sorting.
 */
using System;

public interface IBattleUnit : IComparable<IBattleUnit>
{
	int GetHealth ();
	int GetAttack ();
	int GetDefense ();
	void SetLevel (int level);
	int GetSpeed ();
	void SetHealth (int health);
	void CopyFrom (UnitSnapshot snapshot);
	void CopyFrom (IBattleUnit other);
}
