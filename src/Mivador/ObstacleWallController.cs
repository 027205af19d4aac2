/*
 * Shows or hides an obstacle wall and plays its start or end animation trigger. The state is set
 * once from InitState in Awake, and later by toggle messages that carry a matching ObstacleKey.
 * Registration with MessageCenter in Awake is paired with removal in OnDestroy.
 */
using UnityEngine;

namespace Mivador
{
public class ObstacleWallController : MonoBehaviour
{
    public GameObject GOObstacle;  // 障碍墙
	public string ObstacleKey;
	public bool InitState;  // 初始状态

    private Animator _ani;

    private void Awake()
    {
		Share<MessageCenter>.shared.Register(this, true);
        // Passing true includes inactive children, so the Animator is found even when the wall
        // starts hidden.
        _ani = this.GetComponentInChildren<Animator>(true);
		
		if(InitState)
		{
			this.EnableObstacle();
		}
		else
		{
			this.DisableObstacle();
		}
    }

	private void OnDestroy()
	{
		Share<MessageCenter>.shared.UnRegister(this, false);
	}

	[OnMessage("WM.GAME.TOGGLE.OBSTACLEWALL")]
    private void OnToggleObstacleWall(object w, object l)
    {
		string key = w as string;
		// l must hold a boxed bool. The cast runs before the key check, so it throws for any other
		// value, including null, even when the key does not match.
		bool isEnable = (bool)l;
		if(key == this.ObstacleKey)
		{
			if(isEnable)
			{
				this.EnableObstacle();
			}
			else
			{
				this.DisableObstacle();
			}
		}
    }
	
	public void EnableObstacle()
	{
		// 激活障碍墙
		if(null != this.GOObstacle){
			this.GOObstacle.gameObject.SetActive(true);
		}
		if(null != _ani){
            _ani.SetTrigger("Obstacle_Start");
        }
	}
	
	public void DisableObstacle()
	{
		// 禁用障碍墙
		if(null != this.GOObstacle){
			this.GOObstacle.gameObject.SetActive(false);
		}
		if(null != _ani){
            _ani.SetTrigger("Obstacle_End");
        }
	}
}
}
