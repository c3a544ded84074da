using UnityEngine;
using XLua;

/// <summary>
/// One tooltip row; the three widgets are assigned in the inspector and must be set before
/// SetToolTip is called.
/// </summary>
public class ToolTipListItem : MonoBehaviour
{
        public UISprite _sprite;
        public UILabel _desc;
        public UILabel _key;

        // Use this for initialization
        void Start()
        {

        }

        public void SetToolTip(string spriteName, string desc, string key)
        {
                _sprite.spriteName = spriteName;
                _desc.text = desc;
                _key.text = key;
        }

        // Update is called once per frame
        void Update()
        {

        }
}
