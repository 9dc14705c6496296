/*
 * Each DoSpawn spawns a ghost replaying the record from the previous call's position to the
 * current one; the first call only stores the position.
 */
using UnityEngine;

public class JSpawnGhosts : MonoBehaviour {
	public JGhostCar original;
	public JRecordRoute record;
	private int lastSaved = -1;
	
	void Spawn(int startStamp, int endStamp)
	{
		JGhostCar ghost = (JGhostCar)Instantiate(original);
		ghost.Activate(startStamp, endStamp);
	}
	
	public void DoSpawn()
	{
		int pos = record.GetPos();
		if (lastSaved >= 0)
		{
			Spawn(lastSaved, pos);
		}
		lastSaved = pos;
	}
}
