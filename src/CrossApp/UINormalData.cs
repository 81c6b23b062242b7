/*
 * Holds the widgets of one list entry; the controllers fill them from a NormalData and toggle them
 * by install state.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CrossApp
{
    public class UINormalData : MonoBehaviour
    {
        public Button clickBtn;
        public Image Icon;
        public GameObject download;
        public GameObject installed;
        public GameObject newUpdate;
        public Text title;
    }
}
