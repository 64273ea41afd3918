/*
 * Plays a fly-to-player effect for a picked drop. OnStart spawns the drop_fly VFX at the drop,
 * attaches or reuses this component and starts the coroutine, releasing the drop at once if that
 * fails. The coroutine waits half a second, releases the drop, then moves toward a point 1.5 units
 * above the player at 20 units per second.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PickableItemFly : MonoBehaviour
{
	const float speed = 20.0f;
	public PickableItem DropItem;
	private Vector3 offset = new Vector3(0.0f, 1.5f, 0.0f);
	private static Transform _playerTs = null;
	
	public static void OnStart(PickableItem dropItem, Vector3 startPos)
	{
		GameObject go = BattleHelper.PlayVFX("Prefabs/VFX/common/drop_fly", 3, startPos, Quaternion.identity, true).gameObject;
		if (go != null)
		{
			go.transform.position = startPos;
			PickableItemFly after = go.GetComponent<PickableItemFly>();
			if (after == null)
			{
				// The player transform is cached in a static field only when a component is newly
				// added; reused effects keep the earlier one.
				_playerTs = ActorManager.Instance().LocalPlayer.Transform;
				PickableItemFly temp = go.AddComponent<PickableItemFly>();
				if (temp != null)
				{
					temp.DropItem = dropItem;
				}
				after = temp;
			}
			else
			{
				after.DropItem = dropItem;
			}
			if (after)
			{
				after.StartCoroutine(after._Start());
			}
			else
			{
				dropItem.Release();
			}
		}
		else
		{
			dropItem.Release();
		}
	}

	IEnumerator _Start()
	{
		if (_playerTs == null)
		{
			Destroy(gameObject);
			if (DropItem != null)
			{
				DropItem.Release();
			}
			yield break;
		}
		if (DropItem != null)
		{
			yield return new WaitForSeconds(0.5f);
			DropItem.Release();
		}
		while (true)
		{
			if (_playerTs == null)
			{
				Destroy(gameObject);
				yield break;
			}
			Vector3 destination = _playerTs.position + offset;
			float distance = (destination - transform.position).sqrMagnitude;
			// sqrMagnitude below 1 means the effect is within one unit of the target.
			if (distance < 1)
			{
				Destroy(gameObject);
				yield break;
			}
			Vector3 normalize = (destination - transform.position).normalized;
			transform.position += speed * normalize * Time.deltaTime;
			yield return null;
		}
	}
}
