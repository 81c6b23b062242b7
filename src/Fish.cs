/*
 * Runs one fish on a Spine skeleton through a table of states, each with optional begin, update
 * and end handlers, which Awake registers and setStateCase switches between. Its owner calls
 * initialize with create data and then the lowercase update each frame. On the fishing field
 * (create type None) the fish patrols random points below y = 0, chases the hook within search
 * range, and then fails, eats the bait or bites depending on bait HP, bait size and power. In the
 * aquarium it patrols the field area instead and opens an info window when tapped. After a catch,
 * reserveRespawn hides it and schedules respawn.
 */
using System;
using UnityEngine;
using UnityEngine.U2D;
using UnityEngine.UI;
using NLib;
using Spine;
using Spine.Unity;
using Console = NLib.Console;

public class Fish : BasePool
{
	[SerializeField]
	private int m_tableId;
	[SerializeField]
	private int m_summonTableId = 0;

	/// <summary>
	/// Only setActiveSummon changes this, and only when m_summonTableId is positive.
	/// </summary>
	private bool m_isSummoned = false;

	public int uid { get { return m_uid; } set { m_uid = value; } }

	[SpaceAttribute]
	[SerializeField]
	private int m_uid;
	private int m_slotFishUID;

	public int summonTableId { get { return m_summonTableId; } set { m_summonTableId = value; } }
	public bool isSummoned { get { return m_isSummoned; } }

	public int slotFishUID { get { return m_slotFishUID; } }

	public int tableId { get { return m_tableId; } }

	[SpaceAttribute]
	[SerializeField]
	private SkeletonAnimation m_spine = null;

	[SerializeField]
	private Transform m_root;

	/// <summary>
	/// The head bone is the reference point for the bite and arrival distance checks and for
	/// placing the pop-up effects.
	/// </summary>
	private Bone m_head;

	private eSizeType m_eSizeType = eSizeType.None;
	public eSizeType eSizeType { get { return m_eSizeType; } }
	private eCreateType m_eCreateType = eCreateType.None;

	public enum eCreateType
	{
		None,
		Aquarium,
	}

	private StateFunction m_stateFunc = new StateFunction();

	private eFishType m_eFishType = eFishType.None;

	private Transform m_defaultParent;

	private BoxCollider m_boxCollider = null;

	/// <summary>
	/// Copied from the table row in initialize and compared against the user's power when the hook
	/// is within bite distance.
	/// </summary>
	private float m_power;

	public enum ePatrolType
	{
		None,
		Path,
		Random,
	}

	[SpaceAttribute]
	[SerializeField]
	private ePatrolType m_patrolType = ePatrolType.None;

	[SerializeField]
	private float m_mass;
	public float mass { get { return m_mass; } }

	[SerializeField]
	private float m_followSpeed;
	[SerializeField]
	private float m_followRotSpeed;

	/// <summary>
	/// The hook, taken from the create data. Follow, Return, the two return states and None-mode
	/// patrol all read it without a null check.
	/// </summary>
	private FishHook m_target = null;

	[SerializeField]
	private float m_patrolSpeed;
	[SerializeField]
	private float m_patrolRotSpeed;
	[SerializeField]
	private float m_patrolDelay;
	private int m_curPatrolPosIndex = 0;

	/// <summary>
	/// Captured once in Awake. Random patrol points are centred here in both create types, even
	/// when the aquarium field area supplies the size.
	/// </summary>
	private Vector3 m_lifeAreaPoint = Vector3.zero;
	public float lifeAreaDisX { get { return m_lifeAreaDisX; } set { m_lifeAreaDisX = value; } }
	public float lifeAreaDisY { get { return m_lifeAreaDisY; } set { m_lifeAreaDisY = value; } }
	[SerializeField]
	private float m_lifeAreaDisX = 5.0f;
	[SerializeField]
	private float m_lifeAreaDisY = 5.0f;
	[SerializeField]
	private float m_searchDistance = 3.0f;
	[SerializeField]
	private float m_biteDistance = 0.5f;

	[SerializeField]
	private float m_respawnTime = 60;

	/// <summary>
	/// Overwritten with the current position on every patrol tick, then replaced by beginReturn
	/// with the point the fish swims back to.
	/// </summary>
	private Vector3 m_lastPatrolPos = Vector3.zero;
	/// <summary>
	/// The ten slots form a loop, so the pose count decides how many points the fish visits before
	/// it repeats.
	/// </summary>
	public Vector3[] m_patrolPoses = new Vector3[10];
	private Vector3 m_patrolPos = Vector3.zero;

	private Transform m_cachedTransform;
	public Transform cachedTransform { get { return m_cachedTransform; } }

	/// <summary>
	/// Keeps the question effect to one pop-up per approach. It is cleared in updatePatrol once the
	/// hook leaves follow range.
	/// </summary>
	private bool m_isShowQuestionEffect = false;

	public enum eState
	{
		None,
		Patrol,
		Follow,
		Bite,
		AttackAndReturn,
		EatAndReturn,
		Return,
		Compete
	}

	private bool m_isAttacked = false;

	/// <summary>
	/// Must run before initialize, because it caches the transform, records the life-area centre
	/// and registers the state cases.
	/// </summary>
	void Awake()
	{
		Console.assert(m_tableId != 0);
		Console.assert(m_root != null);
		Console.assert(m_spine != null);

		m_cachedTransform = transform;
		m_defaultParent = m_cachedTransform.parent;
		m_lifeAreaPoint = m_cachedTransform.position;

		m_head = m_spine.Skeleton.FindBone("head");
		m_spine.state.SetAnimation(0, "animation", loop: true);
		m_spine.loop = true;

		m_stateFunc.initialize();
		addCases();
	}

	/// <summary>
	/// Pooled fish can be initialized again. m_curPatrolPosIndex is not reset, so the fish is
	/// placed at the pose of the current index and then aims at the next one. On the first call it
	/// starts at pose 0 and heads to pose 1.
	/// </summary>
	public void initialize(FishCreateData createData)
	{
		Console.assert(createData != null);

		m_target = createData.target;
		m_eCreateType = createData.createType;
		m_slotFishUID = createData.slotFishUID;

		var fishRow = GameTableManager.instance.getRow<FishRow>(eTable.Fish, tableId);

		m_eSizeType = fishRow.eSizeType;
		m_eFishType = fishRow.fishType;
		m_power = fishRow.power;

		initializePatrolPoses();
		updateCurPatrolPosIndex();

		setStateCase(eState.None);

		// Only aquarium fish get a collider, and updateTouch does nothing without it.
		if (m_eCreateType == eCreateType.Aquarium)
		{
			initializeBoxCollider();
		}
	}

	/// <summary>
	/// Adds the trigger collider only once; Dispose destroys it and nulls the field so a later call
	/// adds a new one. Its size comes from the width and height of getBounds.
	/// </summary>
	public void initializeBoxCollider()
	{
		if (m_boxCollider == null)
		{
			m_boxCollider = gameObject.AddComponent<BoxCollider>();
			m_boxCollider.isTrigger = true;
			var bounds = getBounds();
			m_boxCollider.size = bounds.size;
		}
	}

	public void setActiveSummon(bool active)
	{
		if (0 < m_summonTableId)
		{
			m_isSummoned = active;

			if (m_isSummoned)
			{
			}
		}
	}

	/// <summary>
	/// The rect's origin is the transform position and its size is the skeleton's maxX and maxY.
	/// For example, maxX 1.2 and maxY 0.6 give a size of (1.2, 0.6).
	/// </summary>
	public Rect getBounds()
	{
		var bounds = new SkeletonBounds();
		bounds.Update(m_spine.Skeleton, updateAabb: true);

		float minX, minY, maxX, maxY;
		float[] vertexBuffer = null;
		m_spine.Skeleton.GetBounds(out minX, out minY, out maxX, out maxY, ref vertexBuffer);
		var area = new Rect(m_cachedTransform.position.x, m_cachedTransform.position.y, maxX, maxY);

		return area;
	}

	/// <summary>
	/// Each pose is drawn relative to the previous one. The last pose must also be more than 90% of
	/// the larger half-extent from pose 0, so the wrap back to the start is a long swim. For a 10
	/// by 6 area that is 0.9 × 5 = 4.5.
	/// </summary>
	public void initializePatrolPoses()
	{
		var targetPos = m_cachedTransform.position;
		var length = m_patrolPoses.Length;

		for (int i = 0; i < length; ++i)
		{
			var mapArea = new Rect();

			if (m_eCreateType == eCreateType.None)
			{
				mapArea.center = m_lifeAreaPoint;
				mapArea.size = new Vector2(m_lifeAreaDisX * 2, m_lifeAreaDisY * 2);
			}
			else if (m_eCreateType == eCreateType.Aquarium)
			{
				AquariumScene aquariumScene;
				if (MonoSingleton<GameSceneManager>.instance.tryGetCurrentScene<AquariumScene>(eScene.Aquarium, out aquariumScene))
				{
					mapArea = aquariumScene.mapMgr.getFieldArea();
				}
			}

			if(i == length - 1)
			{
				var widthHalf = mapArea.width * 0.5f;
				var heightHalf = mapArea.height * 0.5f;

				float minDistance;
				if (widthHalf < heightHalf)
				{
					minDistance = heightHalf;
				}
				else if (heightHalf < widthHalf)
				{
					minDistance = widthHalf;
				}
				else
				{
					minDistance = widthHalf;
				}

				minDistance *= 0.9f;

				// Draws again until the candidate clears the minimum distance to pose 0.
				while (true)
				{
					targetPos = getCalcRandomPatrolPos(targetPos, mapArea);
					if (minDistance < Vector3.Distance(targetPos, m_patrolPoses[0]))
					{
						break;
					}
				}
			}
			else
			{
				targetPos = getCalcRandomPatrolPos(targetPos, mapArea);
			}

			m_patrolPoses[i] = targetPos;
		}

		m_cachedTransform.position = m_patrolPoses[m_curPatrolPosIndex];
	}

	/// <summary>
	/// Wraps around the array. With ten poses, index 9 advances to 0.
	/// </summary>
	public void updateCurPatrolPosIndex()
	{
		m_curPatrolPosIndex = (m_curPatrolPosIndex + 1) % m_patrolPoses.Length;
		m_patrolPos = m_patrolPoses[m_curPatrolPosIndex];
	}

	/// <summary>
	/// None has no handlers, so the fish holds still. Bite has only a begin handler, so a hooked
	/// fish does no moving of its own.
	/// </summary>
	private void addCases()
	{
		m_stateFunc.addCase((int)eState.None, new StateFunctionCase(null, null, null));

		m_stateFunc.addCase((int)eState.Patrol, new StateFunctionCase(null, updatePatrol, null));

		m_stateFunc.addCase((int)eState.Follow, new StateFunctionCase(beginFollow, updateFollow, null));

		m_stateFunc.addCase((int)eState.Bite, new StateFunctionCase(beginBite, null, null));

		m_stateFunc.addCase((int)eState.AttackAndReturn, new StateFunctionCase(beginAttackAndReturn, updateAttackAndReturn, endAttackAndReturn));

		m_stateFunc.addCase((int)eState.EatAndReturn, new StateFunctionCase(beginEatAndReturn, updateEatAndReturn, null));

		m_stateFunc.addCase((int)eState.Return, new StateFunctionCase(beginReturn, updateReturn, null));

		m_stateFunc.addCase((int)eState.Compete, new StateFunctionCase(null, updateCompete, null));
	}

	public void setStateCase(eState state, params object[] args)
	{
		m_stateFunc.setCase((int)state, args);
	}

	public void setActiveRenderer(bool active)
	{
		m_root.gameObject.SetActive(active);
	}

	public bool isActiveRenderer()
	{
		return m_root.gameObject.activeSelf;
	}

	public eState getCurStateCase()
	{
		return (eState)(m_stateFunc.curType);
	}

	public Vector3 getHeadPosition()
	{
		return m_head.GetWorldPosition(m_spine.transform);
	}

	/// <summary>
	/// The exclamation effect is parented to the fish so it travels with it.
	/// </summary>
	private void beginFollow(params object[] args)
	{
		var effect = MonoSingleton<GamePoolManager>.instance.pop<GameBasePool>(ePool.ExclamationEffect);
		if (effect != null)
		{
			effect.transform.SetParent(transform);
			effect.transform.position = getHeadPosition();
		}
	}

	/// <summary>
	/// The fish gives up when the hook rises above y = 0, bait HP drops below 1, or the hook leaves
	/// search range measured from the transform. Bite range is measured from the head. If another
	/// fish already hangs on the hook, this one keeps following and nothing else happens.
	/// </summary>
	private void updateFollow()
	{
		updateMove(m_target.position, m_followSpeed, m_followRotSpeed);

		if (0 < m_target.position.y || NonMonoSingleton<User>.instance.userStatus.curBaitHp < 1 || !MathHelper.isIn(m_target.position, m_cachedTransform.position, m_searchDistance))
		{
			setStateCase(eState.Return);
		}
		else if (MathHelper.isIn(m_target.position, getHeadPosition(), m_biteDistance))
		{
			var userStatus = NonMonoSingleton<User>.instance.userStatus;

			if (m_target.hangedFish == null)
			{
				// With more than one bait HP left, the fish knocks off bait and swims away, and
				// the attempt still counts as failed.
				if (1 < userStatus.curBaitHp)
				{
					NonMonoSingleton<User>.instance.userInfo.fishingFailed = true;
					setStateCase(eState.AttackAndReturn);
				}
				else if (userStatus.curBaitHp == 1)
				{
					// 크기 낮으면 실패
					if (userStatus.eBaitSize + 1 < m_eSizeType)
					{
						NonMonoSingleton<User>.instance.userInfo.fishingFailed = true;
						setStateCase(eState.EatAndReturn);

						MonoSingleton<GameMsgManager>.instance.addMsg(new MsgSetFishingState(FishingStateMachine.eCase.Fail));

						MonoSingleton<GameMsgManager>.instance.addMsg(new MsgUIPopTriggerTextEffect(UITriggerTextEffect.Type.Fishing, StringHelper.get(eString.NeedBiggerBait, eStringGrade.get((int)m_eSizeType - 1))));
						MonoSingleton<SoundManager>.instance.play(eResource.SeFail, SoundType.SE, 0, 0, false, 3);
					}
					// 힘 낮으면 실패
					else if (userStatus.power < m_power)
					{
						NonMonoSingleton<User>.instance.userInfo.fishingFailed = true;
						NonMonoSingleton<User>.instance.userInfo.fishingFailedCountByPower += 1;
						NonMonoSingleton<User>.instance.userInfo.fishingFailedByPower = true;
						setStateCase(eState.EatAndReturn);

						MonoSingleton<GameMsgManager>.instance.addMsg(new MsgSetFishingState(FishingStateMachine.eCase.Fail));

						RodTable rodTable = GameTableManager.instance.getTable<RodTable>(eTable.Rod);
						int level = rodTable.getNeedLevelByPower(m_power);

						MonoSingleton<GameMsgManager>.instance.addMsg(new MsgUIPopTriggerTextEffect(UITriggerTextEffect.Type.Fishing, StringHelper.get(eString.NeedMoreRodLevel, level)));
						MonoSingleton<SoundManager>.instance.play(eResource.SeFail, SoundType.SE, 0, 0, false, 3);
					}
					else if (m_power <= userStatus.power)
					{
						m_target.hangedFish = this;

						setStateCase(eState.Bite);

						MonoSingleton<GameMsgManager>.instance.addMsg(new MsgUIPopTriggerTextEffect(UITriggerTextEffect.Type.Fishing, StringHelper.get(eString.Success)));
						MonoSingleton<SoundManager>.instance.play(eResource.SeSuccess, SoundType.SE, 0, 0, false, 3);
					}
				}
			}
		}
	}

	/// <summary>
	/// Random type turns toward the target, measured from the head, and swims along its local right
	/// axis. Quaternion.Lerp clamps its factor, so rotSpeed 5 at a delta time of 0.02 closes 10% of
	/// the remaining angle each frame. Path type leaves the transform alone, and both types are
	/// then flipped and clamped.
	/// </summary>
	private void updateMove(Vector3 targetPos, float speed, float rotSpeed)
	{
		if(m_patrolType == ePatrolType.Random)
		{
			var diff = targetPos - getHeadPosition();
			var targetVec2 = new Vector2(diff.x, diff.y);
			var targetAngle = Mathf.Atan2(targetVec2.y, targetVec2.x) * Mathf.Rad2Deg;
			m_cachedTransform.rotation = Quaternion.Lerp(m_cachedTransform.rotation, Quaternion.Euler(0, 0, targetAngle), rotSpeed * Time.deltaTime);
			m_cachedTransform.position += m_cachedTransform.right * Time.deltaTime * speed;
		}
		else if(m_patrolType == ePatrolType.Path)
		{
			
		}

		checkFlip();
		limitMoveY();
	}

	/// <summary>
	/// Only fish created as None look for the hook. A hidden hook, or a bait-guard value at or
	/// above the fish's size number, shows the question effect instead of starting a follow. For
	/// example, guard 2 makes size-2 fish ignore the bait.
	/// </summary>
	private void updatePatrol()
	{
		switch(m_patrolType)
		{
			case ePatrolType.None:
			break;

			case ePatrolType.Path:
			patrolPath();
			break;

			case ePatrolType.Random:
			patrolRandom();
			break;
		}

		m_lastPatrolPos = m_cachedTransform.position;

		if (m_eCreateType == eCreateType.None)
		{
			if (0 < NonMonoSingleton<User>.instance.userStatus.curBaitHp)
			{
				if (canFollow())
				{
					if (m_target.isHide)
					{
						showQuestionEffect();
					}
					else
					{
						var baitGuard = 0.0f;
						if (NonMonoSingleton<User>.instance.userOptionItem.tryGetEquipAbilityValue(eAbilityType.BaitGuard, out baitGuard))
						{
							if ((int)m_eSizeType <= baitGuard)
							{
								showQuestionEffect();
								return;
							}
						}

						setStateCase(eState.Follow);
					}
				}
				else
				{
					m_isShowQuestionEffect = false;
				}
			}
		}
	}

	void showQuestionEffect()
	{
		if (!m_isShowQuestionEffect)
		{
			m_isShowQuestionEffect = true;

			var effect = MonoSingleton<GamePoolManager>.instance.pop<GameBasePool>(ePool.QuestionEffect);
			if (effect != null)
			{
				effect.transform.SetParent(transform);
				effect.transform.position = getHeadPosition();
			}
		}
	}

	/// <summary>
	/// Both the distance check in 2D and a hook below y = 0 are needed before the fish can follow.
	/// </summary>
	public bool canFollow()
	{
		if (MathHelper.isIn(m_target.positionVec2, cachedTransform.getPositionVec2(), m_searchDistance))
		{
			if (m_target.position.y < 0)
			{
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// Hangs the fish on the hook and costs bait HP. updateFollow has already set hangedFish before
	/// this state begins.
	/// </summary>
	private void beginBite(params object[] args)
	{
		m_target.hang(this);

		NonMonoSingleton<User>.instance.userStatus.setDamage();
	}

	/// <summary>
	/// Differs from beginAttackAndReturn only in leaving m_isAttacked unset. Both reuse beginReturn
	/// to pick the point to swim back to.
	/// </summary>
	private void beginEatAndReturn(params object[] args)
	{
		NonMonoSingleton<User>.instance.userStatus.setDamage();

		beginReturn(Array.Empty<object>());
	}

	/// <summary>
	/// Swims back at follow speed and resumes patrol on arrival, or at once if the hook leaves the
	/// water.
	/// </summary>
	private void updateEatAndReturn()
	{
		updateMove(m_lastPatrolPos, m_followSpeed, m_followRotSpeed);

		if (MathHelper.isIn(m_lastPatrolPos, getHeadPosition(), m_biteDistance) || 0 < m_target.position.y)
		{
			setStateCase(eState.Patrol);
		}
	}

	private void beginAttackAndReturn(params object[] args)
	{
		m_isAttacked = true;
		NonMonoSingleton<User>.instance.userStatus.setDamage();

		beginReturn(Array.Empty<object>());
	}

	private void updateAttackAndReturn()
	{
		updateMove(m_lastPatrolPos, m_followSpeed, m_followRotSpeed);

		if (MathHelper.isIn(m_lastPatrolPos, getHeadPosition(), m_biteDistance) || 0 < m_target.position.y)
		{
			setStateCase(eState.Patrol);
		}
	}

	private void endAttackAndReturn()
	{
		m_isAttacked = false;
	}

	/// <summary>
	/// Picks a uniform point in a rect the size of the area, centred on m_lifeAreaPoint. The point
	/// is redrawn recursively while it is nearer to curPos than 90% of the larger half-extent, or,
	/// in None mode, while it lies above y = 0. Squared distances are compared: a 10 by 6 area
	/// gives a limit of 4.5² = 20.25, so a candidate 3 units away (9) is rejected.
	/// </summary>
	private Vector3 getCalcRandomPatrolPos(Vector3 curPos, Rect area)
	{
		var widthHalf = area.width * 0.5f;
		var heightHalf = area.height * 0.5f;
		var targetPos = new Vector3(SystemRandom.range(m_lifeAreaPoint.x - widthHalf, m_lifeAreaPoint.x + widthHalf), SystemRandom.range(m_lifeAreaPoint.y - heightHalf, m_lifeAreaPoint.y + heightHalf), 0);

		var distance = (targetPos - curPos).sqrMagnitude;

		float minDistance;
		if (widthHalf < heightHalf)
		{
			minDistance = heightHalf;
		}
		else if (heightHalf < widthHalf)
		{
			minDistance = widthHalf;
		}
		else
		{
			minDistance = widthHalf;
		}
		minDistance *= 0.9f;

		if (m_eCreateType == eCreateType.None)
		{
			if (distance < (minDistance * minDistance) || 0 < targetPos.y)
			{
				return getCalcRandomPatrolPos(curPos, area);
			}
		}
		else
		{
			if (distance < (minDistance * minDistance))
			{
				return getCalcRandomPatrolPos(curPos, area);
			}
		}

		return targetPos;
	}

	/// <summary>
	/// The fish counts a point as reached once its head is within bite distance, then aims at the
	/// next pose.
	/// </summary>
	private void patrolRandom()
	{
		updateMove(m_patrolPos, m_patrolSpeed, m_patrolRotSpeed);
		if (MathHelper.isIn(m_patrolPos, getHeadPosition(), m_biteDistance))
		{
			updateCurPatrolPosIndex();
		}
	}

	/// <summary>
	/// Moves toward the current pose but never advances the index.
	/// </summary>
	private void patrolPath()
	{
		updateMove(m_patrolPos, m_patrolSpeed, m_patrolRotSpeed);
	}

	/// <summary>
	/// The return point sits lifeAreaDisX beyond the current patrol pose, on the side away from the
	/// fish. With the pose at x = 2, the fish at x = 5 and lifeAreaDisX 5, the target is x = −3.
	/// When the x values are equal, SystemRandom.range(0, 1) picks the side and the shift doubles.
	/// </summary>
	private void beginReturn(params object[] args)
	{
		var newPos = m_patrolPos;

		if (m_patrolPos.x < m_cachedTransform.position.x)
		{
			newPos.x -= m_lifeAreaDisX;
			m_lastPatrolPos = newPos;
		}
		else if (m_cachedTransform.position.x < m_patrolPos.x)
		{
			newPos.x += m_lifeAreaDisX;
			m_lastPatrolPos = newPos;
		}
		else
		{
			newPos.x = SystemRandom.range(0, 1) == 0 ? newPos.x - (m_lifeAreaDisX * 2) : newPos.x + (m_lifeAreaDisX * 2);
			m_lastPatrolPos = newPos;
		}
	}

	/// <summary>
	/// Resumes patrol on arrival or when the hook surfaces. Otherwise it starts following again if
	/// the hook comes back within search range while bait remains.
	/// </summary>
	private void updateReturn()
	{
		updateMove(m_lastPatrolPos, m_patrolSpeed, m_patrolRotSpeed);

		if(MathHelper.isIn(m_lastPatrolPos, getHeadPosition(), m_biteDistance) || 0 < m_target.position.y)
		{
			setStateCase(eState.Patrol);
		}
		else if (MathHelper.isIn(m_target.position, m_cachedTransform.position, m_searchDistance) &&
			0 < NonMonoSingleton<User>.instance.userStatus.curBaitHp &&
			0 < NonMonoSingleton<User>.instance.userStatus.curBaitHp)
		{
			setStateCase(eState.Follow);
		}
	}

	void updateCompete()
	{

	}

	/// <summary>
	/// Unity's message names are case-sensitive, so the engine never calls this method and the
	/// owner has to call it every frame.
	/// </summary>
	public void update()
	{
		m_stateFunc.update();

		updateTouch();
	}

	private void updateTouch()
	{
		if (m_eCreateType == eCreateType.Aquarium)
		{
			if (m_boxCollider != null)
			{
				// A touch counts only on a fresh press that is not over UI, and only while no UI
				// window is open.
				if (Input.GetMouseButtonDown(0) && !UnityEngine.EventSystems.EventSystem.current.IsPointerOverGameObject())
				{
					{
						if (MonoSingleton<GameUIManager>.instance.windowCount <= 0)
						{
							Vector3 pos = Input.mousePosition;
							var cam = Camera.main;
							var ray = cam.ScreenPointToRay(pos);
							RaycastHit hit;
							if (Physics.Raycast(ray, out hit))
							{
								// The ray must hit this fish's own collider, not a child or
								// another fish.
								if (hit.transform == cachedTransform)
								{
									Console.trace("Fish Touched");

									var createData = new UIFishInfoWindowCreateData();
									createData.tableId = m_tableId;
									MonoSingleton<GameUIManager>.instance.openFishInfoWindow(createData);

									VibrationManager.triggerSelection();
								}
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Works only in the Play scene. It resets the fish to its home parent and life-area centre,
	/// stops all state handlers and deactivates the object.
	/// </summary>
	public void reserveRespawn()
	{
		PlayScene playScene;
		if (MonoSingleton<GameSceneManager>.instance.tryGetCurrentScene<PlayScene>(eScene.Play, out playScene))
		{
			m_cachedTransform.parent = m_defaultParent;
			m_cachedTransform.position = m_lifeAreaPoint;
			setStateCase(eState.None);
			gameObject.SetActive(false);

			// With the default of 60 seconds, the schedule keyed by m_uid fires a minute later.
			// The callback finds the fish again by uid through the current fishing map rather than
			// capturing this object.
			MonoSingleton<GameSchedulerManager>.instance.CreateScheduler(eScheduleType.Fishing, m_uid, DateTime.Now, TimeSpan.FromSeconds(m_respawnTime), (result) => 
			{
				if(MonoSingleton<GameSceneManager>.instance.tryGetCurrentScene<PlayScene>(eScene.Play, out playScene))
				{
					var fishingMap = playScene.mapMgr.getFieldMap<FishingFieldMap>();
					if (fishingMap != null)
					{
						var fish = fishingMap.getFish(m_uid);
						if (fish != null)
						{
							fish.respawn();
						}
					}
				}
			}, sendDataServer: false);
		}
	}

	/// <summary>
	/// Puts the fish back at its life-area centre and restarts patrolling.
	/// </summary>
	public void respawn()
	{
		PlayScene playScene;
		if (MonoSingleton<GameSceneManager>.instance.tryGetCurrentScene<PlayScene>(eScene.Play, out playScene))
		{
			m_cachedTransform.parent = m_defaultParent;
			m_cachedTransform.position = m_lifeAreaPoint;
			gameObject.SetActive(true);
			setStateCase(eState.Patrol);
		}
	}

	/// <summary>
	/// The dead zone of ±0.2 on right.x keeps the last flip while the fish points nearly straight
	/// up or down, which avoids flicker. Flipping the root's y scale keeps the sprite upright when
	/// the z rotation turns it toward the left.
	/// </summary>
	private void checkFlip()
	{
		if (m_cachedTransform.right.x < -0.2f)
		{
			var scale = m_root.localScale;
			scale.y = -1;
			m_root.localScale = scale;
		}
		else if (0.2f < m_cachedTransform.right.x)
		{
			var scale = m_root.localScale;
			scale.y = 1;
			m_root.localScale = scale;
		}
	}

	/// <summary>
	/// On the fishing field the water surface is y = 0, so the fish is never allowed above it.
	/// Aquarium fish are not clamped.
	/// </summary>
	private void limitMoveY()
	{
		if (m_eCreateType == eCreateType.Aquarium)
		{
			return;
		}

		if (0f < m_cachedTransform.position.y)
		{
			var newPos = m_cachedTransform.position;
			newPos.y = 0;
			m_cachedTransform.setPositionVec2(newPos);
		}
	}

	/// <summary>
	/// Field fish destroy their whole GameObject. Aquarium fish only drop their collider before
	/// handing over to the base dispose.
	/// </summary>
	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			if (m_eCreateType == eCreateType.None)
			{
				GameObject.Destroy(gameObject);
			}
			else if (m_eCreateType == eCreateType.Aquarium)
			{
				if(m_boxCollider != null)
				{
					GameObject.Destroy(m_boxCollider);
					m_boxCollider = null;
				}
				base.Dispose(disposing);
			}
		}
	}

	/// <summary>
	/// Returns this fish to the shared pool manager.
	/// </summary>
	protected override void pushPool()
	{
		MonoSingleton<GamePoolManager>.instance.push(this);
	}
}
