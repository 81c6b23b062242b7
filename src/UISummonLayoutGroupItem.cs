/*
 * Shows one summon table entry in a list: the summoned fish, its condition fish, and either a
 * summon button or a countdown. initialize looks up the SummonRow, sets up the two fish child
 * items, then calls refresh, which picks a state from the scheduler's SUMMON_FISH works. While a
 * work for this entry exists, refresh sets m_canUpdate and Update redraws the remaining time and
 * gauge each frame. Once that work is gone, Update stops and asks the book window's summon map
 * group to refresh. onSummon asks for confirmation and on yes starts a scheduled work for the
 * row's duration, then closes the book window.
 */
using NLib;
using UnityEngine;
using UnityEngine.UI;

public class UISummonLayoutGroupItem : UILayoutGroupItem
{
	[SerializeField]
	Text												m_textName = null										;
	[SerializeField]
	Text												m_textDesc = null										;
	[SerializeField]
	Button												m_btnSummon = null										;
	[SerializeField]
	CanvasGroup											m_btnSummonCanvasGroup = null							;
	[SerializeField]
	Text												m_textRemainTime = null									;
	[SerializeField]
	Text												m_textConditionCount = null								;
	[SerializeField]
	Image												m_imgDefaultPanel = null								;
	[SerializeField]
	GameObject											m_objSummonedPanel = null								;
	[SerializeField]
	GameObject											m_objConditionCountPanel = null							;
	[SerializeField]
	GameObject											m_objRemainTimePanel = null								;
	[SerializeField]
	Image												m_imgGauge = null										;
	[SerializeField]
	UIFishLayoutGroupItem								m_fishLayoutGroupItem = null							;
	[SerializeField]
	UIFishLayoutGroupItem								m_fishConditionLayoutGroupItem = null					;

	/// <summary>
	/// Summon table id on display; zero or below leaves the item in the blank state refresh sets
	/// first.
	/// </summary>
	int													m_tableId = 0											;

	/// <summary>
	/// Set only by refresh when a SUMMON_FISH work exists for this id, and cleared by Update when
	/// that work disappears; it gates all per-frame work.
	/// </summary>
	bool												m_canUpdate = false										;

	public int											tableId
	{
		get
		{
			return m_tableId																						;
		}
	}

	void Awake()
	{
		NLib.Console.assert( m_btnSummon != null )																;
		NLib.Console.assert( m_textName != null )																;
		NLib.Console.assert( m_textDesc != null )																;
		NLib.Console.assert( m_imgGauge != null )																;
		NLib.Console.assert( m_textConditionCount != null )														;
		NLib.Console.assert( m_textRemainTime != null )															;
		NLib.Console.assert( m_imgDefaultPanel != null )														;
		NLib.Console.assert( m_objSummonedPanel != null )														;
		NLib.Console.assert( m_btnSummonCanvasGroup != null )													;
	}

	public override void initialize( UILayoutGroupItemCreateData createData )
	{
		base.initialize( createData )																			;

		// The cast must succeed: a null createData_ makes the tableId read throw.
		UISummonLayoutGroupItemCreateData					createData_ = createData as UISummonLayoutGroupItemCreateData;

		m_tableId = createData_.tableId																			;
		SummonRow											summonRow = GameTableManager.instance.getRow<SummonRow>( eTable.Summon,  m_tableId );

		UIFishLayoutGroupItemCreateData						uiFishLayoutGroupItemCreateData = new UIFishLayoutGroupItemCreateData();
		uiFishLayoutGroupItemCreateData.tableId = summonRow.summonFishId;

		m_fishLayoutGroupItem.initialize( uiFishLayoutGroupItemCreateData );

		UIFishLayoutGroupItemCreateData						uiFishConditionLayoutGroupItemCreateData = new UIFishLayoutGroupItemCreateData();
		// Only the first condition's fish is used, here and for the description text in refresh.
		uiFishConditionLayoutGroupItemCreateData.tableId = summonRow.getFirstCondition().fishId;

		m_fishConditionLayoutGroupItem.initialize( uiFishConditionLayoutGroupItemCreateData );

		refresh()																								;
	}

	/// <summary>
	/// Points the item at another id and redraws it without reinitializing the two fish child
	/// items, so they keep the fish from the id given to initialize.
	/// </summary>
	public void refreshData( int tableId )
	{
		m_tableId = tableId																						;

		refresh()																								;
	}

	public override void refresh()
	{
		base.refresh()																							;

		// Everything is hidden first so each branch below only turns on its own parts.
		m_btnSummon.gameObject.SetActive( false )																;
		m_objSummonedPanel.SetActive( false )																	;
		m_objRemainTimePanel.SetActive( false )																	;
		m_objConditionCountPanel.SetActive( false )																;
		m_imgDefaultPanel.enabled = true																		;

		if( 0 < m_tableId )
		{
			SummonRow										summonRow = GameTableManager.instance.getRow<SummonRow>( eTable.Summon,  m_tableId );
			FishRow											summonFishIdRow = GameTableManager.instance.getRow<FishRow>( eTable.Fish,  summonRow.summonFishId );

			m_textName.setText( StringHelper.get( summonFishIdRow.nameId ) )									;

			// Three states: no SUMMON_FISH work at all gives an active summon button; a work for
			// this id gives a countdown; a work for some other id gives a dimmed, disabled button,
			// so no second summon can start from here while one runs.
			if( 0 < MonoSingleton<GameSchedulerManager>.instance.GetScheduleWorkCount( eScheduleType.SUMMON_FISH ) )
			{
				ScheduleWork								findScheduleWork = MonoSingleton<GameSchedulerManager>.instance.GetScheduleWork( eScheduleType.SUMMON_FISH, m_tableId );
				if( findScheduleWork != null )
				{
					m_objSummonedPanel.SetActive( true )														;
					m_objRemainTimePanel.SetActive( true )														;
					m_imgDefaultPanel.enabled = false															;
					m_textDesc.setText( StringHelper.get( eString.RemainTime ) )								;

					// Hands the countdown text and gauge over to Update.
					m_canUpdate = true																			;
				}
				else
				{
					// Half alpha plus interactable false shows the button as blocked by another
					// entry's running summon.
					m_btnSummonCanvasGroup.alpha = 0.5f															;
					m_btnSummon.interactable = false															;
					m_btnSummon.gameObject.SetActive( true )													;
					m_objConditionCountPanel.SetActive( true )													;
					FishRow										conditionFishIdRow = GameTableManager.instance.getRow<FishRow>( eTable.Fish,  summonRow.getFirstCondition().fishId );
					m_textDesc.setText( StringHelper.get( conditionFishIdRow.nameId ) )							;

					m_canUpdate = false																			;
				}
			}
			else
			{
				m_btnSummonCanvasGroup.alpha = 1													;
				m_btnSummon.interactable = true														;
				m_btnSummon.gameObject.SetActive( true )											;
				m_objConditionCountPanel.SetActive( true )											;
				FishRow																conditionFishIdRow = GameTableManager.instance.getRow<FishRow>( eTable.Fish,  summonRow.getFirstCondition().fishId );
				m_textDesc.setText( StringHelper.get( conditionFishIdRow.nameId ) )					;

				m_canUpdate = false																	;
			}
		}
	}

	void Update()
	{
		// Skips all scheduler lookups unless refresh found a running work for this id.
		if( m_canUpdate == false ) return																		;

		ScheduleWork										scheduleWork = MonoSingleton<GameSchedulerManager>.instance.GetScheduleWork( eScheduleType.SUMMON_FISH, m_tableId );
		if( scheduleWork != null )
		{
			m_textRemainTime.setText( TimeHelper.timeSpan_MMSS( scheduleWork.RemainingTime ) )					;

			// The gauge is 1 minus Evaluate, e.g. Evaluate 0.25 leaves fillAmount at 0.75.
			m_imgGauge.fillAmount = 1 - scheduleWork.Evaluate													;
		}
		else
		{
			// The work has ended or been removed: polling stops before the book window's summon
			// map group, if that window is open, is asked to refresh.
			m_canUpdate = false																					;

			UIBookWindow										uiBookWindow = MonoSingleton<GameUIManager>.instance.getWindowByPath<UIBookWindow>( "UI/Window/UIBookWindow/UIBookWindow" )				;

			if( uiBookWindow != null )
			{
				uiBookWindow.uiSummonMapLayoutGroup.refresh()													;
			}
		}
	}

	/// <summary>
	/// Queues a yes/no confirmation with a warning icon; nothing is scheduled unless yes is chosen.
	/// </summary>
	public void onSummon()
	{
		string												strMessage = StringHelper.get( eString.MsgSummon )									;

		MonoSingleton<GameMsgManager>.instance.addMsg( new MsgYesNoImageMessageWindow( eSprite.IconWarning, strMessage, () =>
		{
			//! 소환
			SummonRow											summonRow = GameTableManager.instance.getRow<SummonRow>( eTable.Summon,  m_tableId )			;
			// The row's duration goes into the seconds slot of the TimeSpan, e.g. 90 gives a 1
			// minute 30 second work starting now; the completion callback does nothing.
			MonoSingleton<GameSchedulerManager>.instance.CreateScheduler( eScheduleType.SUMMON_FISH, m_tableId, System.DateTime.Now, new System.TimeSpan( 0, 0, summonRow.duration ), ( result ) =>
			{
			})																									;

			// The book window is closed right after the work is created, rather than refreshed.
			UIBookWindow										uiBookWindow = MonoSingleton<GameUIManager>.instance.getWindowByPath<UIBookWindow>( "UI/Window/UIBookWindow/UIBookWindow" )				;
			if( uiBookWindow != null )
			{
				uiBookWindow.useBlockEscapeKey	= false																;
				uiBookWindow.onClose()																			;
			}
		}, null, () =>
		{
		}))																										;
	}

	/// <summary>
	/// base.Dispose is called only when disposing is true; a call with false does nothing here.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		if( disposing == true )
		{
			base.Dispose( disposing )																			;
		}
	}
}
