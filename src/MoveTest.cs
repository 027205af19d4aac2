/*
 * A right-click mover for a selected troop, marked obsolete. A right click with little mouse
 * movement picks a destination from the path indicator or a ground raycast. Message listeners may
 * override that destination. The troop and the selected group are then ordered to move-attack
 * there. Awake queues the component for destruction.
 */
using Mivador.UI;
using Mivador;
using Mivador.Unit;
using LORVIRA;
using UnityEngine;

[System.Obsolete]
public class MoveTest : MonoBehaviour
{
    private UnityEngine.AI.NavMeshAgent _agent;
    private Vector3 _pos;
    private float _SpeedOrigin;

    private Troop _troop;
    private float _clickTimer;
    private Vector3 _lastMousePos = Vector3.zero;
    private bool _flag = false;
    private DestinationData _DestinationData = new DestinationData();
    void Awake()
    {
        Destroy(this);
    }

    void Start()
    {
        _pos = transform.localPosition;
        _agent = GetComponentInParent<UnityEngine.AI.NavMeshAgent>();
        _SpeedOrigin = _agent.speed;
        _troop = GetComponentInChildren<Troop>();
        _agent.nextPosition = transform.position;
    }
    bool doubleClickR()
    {
        bool isDouble = false;
        float currentTime = Time.time;
        if (Input.GetMouseButtonDown(1))
        {
            if (currentTime - _clickTimer <= 0.5f)
            { isDouble = true; }
            _clickTimer = currentTime;
        }
        return isDouble;
    }
    void Update()
    {
        if (_troop == null || _troop.Selected == false)
            return;
        if (Input.GetMouseButtonDown(1))
        {
            _lastMousePos = Input.mousePosition;
            _flag = true;
        }
        // The click is cancelled once the cursor drifts too far from where the button went down.
        // When the screen reports its DPI, pixels are converted to centimetres; at 96 DPI a
        // 5-pixel move is about 0.13 cm, which exceeds the 0.1 limit. Without a DPI value, the
        // limit is 5 pixels.
        if (_flag == true)
        {
            float deltaY = (_lastMousePos - Input.mousePosition).magnitude;
            if (Screen.dpi > 0)
            {
                deltaY = (deltaY / Screen.dpi) * 2.54f;
                if (deltaY > 0.1f)
                { _flag = false; }
            }
            else if (deltaY > 5)
            {
                _flag = false;
            }

        }
        if (Input.GetMouseButtonUp(1))
        {
            if (_flag == true && _troop.TroopEnabled == true)
            {
                RaycastHit hit;
                bool walkable = false;
                Vector3 ray_hit_point = Vector3.zero;
                // When a path indicator exists, its walkable flag and target position decide the
                // destination. Otherwise the cursor ray is tested against the Ground and
                // TransparentFX layers.
                if (CurrentBaseT<PathIndicator>.current == null)
                {
                    if (Physics.Raycast((CurrentBaseT<CameraController>.current != null) ? CurrentBaseT<CameraController>.current.Cam.ScreenPointToRay(Input.mousePosition) : Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity, LayerMask.GetMask(new string[] { "Ground", "TransparentFX" })))
                    {
                        ray_hit_point = GameUtility.NormalizePositionV3(hit.point, true);
                    }
                }
                else
                {
                    walkable = CurrentBaseT<PathIndicator>.current.Walkable;
                    ray_hit_point = CurrentBaseT<PathIndicator>.current.TargetPos;
                }
                if (walkable == true)
                {
                    Vector3 nPos = ray_hit_point;
                    // The data is reset before broadcasting so that a stale override is not
                    // reused. Any listener can set Override and Destination to replace the point.
                    _DestinationData.Reset();
                    Mivador.Share<MessageCenter>.shared.SendMessage("WM_SYS_RIGHTCLICKING_OVERRIDE_TROOP_DESTINATION", _DestinationData);
                    if (_DestinationData.Override)
                    {
                        nPos = _DestinationData.Destination;
                    }

                    nPos.x += 0.01f;
                    nPos.z += 0.01f;
                    // Order of calls: the troop is given the destination, then the manager spreads
                    // troops to avoid overlap, then the selected group runs the move-attack
                    // command.
                    _troop.SetDestination(nPos);
                    Singleton<TroopMgr>.shared.SetDestinationAndAvoidTroopOverlap(_troop, nPos);
                    //視為選中進行移動，因為下面包含了移動攻擊
                    Singleton<TroopMgr>.shared.TroopSelected.ExecuteCommand(TroopCommandEnum.MOVEATTACK, nPos);
                    //一次順便更新選中的走訪點
                    Singleton<TroopMgr>.shared.TroopSelected.ShowWayPoints(true);
                    //判斷因為點擊右鍵而進行角色取消
                    Singleton<TroopMgr>.shared.DeselectTroopBasedOnInteractionMode(_troop, TroopMgr.WhoWannaDeselectTroopEnum.CastingSkill_Active);
                }
            }
            _flag = false;
        }
    }
}
