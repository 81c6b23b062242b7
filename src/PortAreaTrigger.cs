/*
 * Shows the area title when a collider tagged as a boat enters or leaves this box collider:
 * entering shows the Port title and leaving shows the Sea title.
 */
using UnityEngine;
using FlurrySDK;
using NLib;


public class PortAreaTrigger : MonoBehaviour
{
    public Bounds bounds => m_boxCollider.bounds;

    [SerializeField] private BoxCollider m_boxCollider = null;

    private void Awake()
    {
        Console.assert( m_boxCollider != null );
    }

    public void showAreaTitle( eAreaType areaType )
    {
        PlayScene play = GameSceneManager.instance.getCurrentScene<PlayScene>();
        // The title is shown only while the play scene is in a state case other than None.
        if ( play.getCurStateCase() != ePlayStateCase.None )
            play.getUI<UIPlayScene>().uiAreaTitle.run( areaType );
    }

    public void setActive( bool active )
    {
        gameObject.SetActive( active );
    }

    private void OnTriggerEnter( Collider other )
    {
        if ( other.tag == eTag.Boat )
            showAreaTitle( eAreaType.Port );
    }

    private void OnTriggerExit( Collider other )
    {
        if ( other.tag == eTag.Boat )
            showAreaTitle( eAreaType.Sea );
    }
}
