/*
 * Applies melee damage to ii components on one physics layer inside a circle. It hits either the
 * single collider nearest the centre or every collider found. controller calls Action on each
 * frame that a punch is active.
 */
using UnityEngine;

public class Fight2D : MonoBehaviour 
{

	private static GameObject NearTarget(Vector3 position, Collider2D[] array)
	{
		Collider2D current = null;
		float dist = Mathf.Infinity;
		foreach (Collider2D coll in array) {
			float curDist = Vector3.Distance (position, coll.transform.position);
			if (curDist < dist) {
				current = coll;
				dist = curDist;
			}
		}
		return current != null ? current.gameObject : null;
	}

	public static void Action(Vector2 point, float radius, int layerMask, float damage, bool allTargets)
	{
		// layerMask is a layer index that is shifted into a bit mask, so layer 8 becomes 256.
		Collider2D[] collidersEnemies = Physics2D.OverlapCircleAll(point, radius, 1 << layerMask);
		if (!allTargets) {
			GameObject target = NearTarget (point, collidersEnemies);
			if (target != null && target.GetComponent<ii> ()) {
				target.GetComponent<ii> ().hp -= damage;
				target.GetComponent<ii>().hp_update = true;
			}
			return;
		}
		foreach (Collider2D en in collidersEnemies) {
			if (en.GetComponent<ii>()) {
				en.GetComponent<ii>().hp -= damage;
			}
		}
	}
}
