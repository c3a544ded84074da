/*
 * Shows a lock's durability as on-screen text and its category as a block sprite. The durability
 * property parses that text on every read and rewrites it on every write. TakeDamage lowers
 * durability only when the damage category matches.
 */
using UnityEngine;
using System;
using System.Xml.Schema;

public class ChainLock : BigChain
{
    public ChainLock()
        :base()
    {
        // Sets the field directly and bypasses the category setter, so _block is not touched here.
        this._category = Category.Random;
    }

    public int durability
    {
        get { return System.Convert.ToInt32(_durability.Text); }
        set { _durability.Text = value.ToString(); }
    }

    public Category category
    {
        get
        {
            return _category;
        }
        set
        {
            _category = value;
            // Random hides the block; any other category shows it and picks a sprite frame from
            // the category's integer value.
            if(Category.Random == _category)
            {
                if(_block.gameObject.activeSelf)
                    _block.gameObject.SetActive(false);
            }
            else
            {
                if (!_block.gameObject.activeSelf)
                    _block.gameObject.SetActive(true);
                _block.SetFrame(0, (int)_category);
            }
        }
    }

    public void TakeDamage(Category c)
    {
        if(this.category == c)
        {
            // With a matching category, durability 3 becomes 2; at 0 or below it is set to 0, so a
            // hit never leaves it below zero.
            if(this.durability > 0)
            {
                this.durability--;
            }
            else
            {
                this.durability = 0;
            }
        }
    }

    public override void OnDestroy()
    {
        base.OnDestroy();

        _durability = null;
        _block = null;
    }

    #region Field
    [SerializeField] private SpriteText _durability;
    [SerializeField] private PackedSprite _block;
    [SerializeField] private Category _category;
    #endregion
}
