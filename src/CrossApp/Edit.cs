/*
 * On Awake, copies the inspector's build type into the manager singleton, then asks whichever of
 * the portrait and landscape controllers is assigned to load and show the catalog.
 */
using UnityEngine;

namespace CrossApp
{


    public class Edit : MonoBehaviour
    {
        public enum BuildType
        {
            Test,
            Live,
        }

        public CrossAppManager.BuildType buildType;

        public UGUI.UIPortraitController pController;
        public UGUI.UILandScapeController lController;
        public CrossAppManager crossAppManager;

        void Awake()
        {
            CrossAppManager.instance.buildType = buildType;

            if (pController != null)
                pController.RequestAppData();

            if (lController != null)
                lController.RequestAppData();
        }
    }
}
