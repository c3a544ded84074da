using System.Collections;
using UnityEngine;

// Stray: Stage._magicWandEffect from another version (it equips HyperCategory.MagicWand, which this
// version does not have); nothing calls it.
public partial class Stage : MonoBehaviour
{
    private IEnumerator _magicWandEffect(BaseHold lhs)
    {
        if (_magicwand == null)
        {
            var hammer = (GameObject)this.flyweights.Acquire((int)Fly.Indexer.MagicWand);
            _magicwand = hammer.GetComponent<PackedSprite>();
        }

        _magicwand.transform.position = lhs.transform.position + new Vector3(-100, 9, -155);
        Animation animation = _magicwand.gameObject.GetComponent<Animation>();
        if (animation)
        {
            animation.Play("Swing");
        }

        yield return new WaitForSeconds(0.1f);
        Speaker.instance.Play(SoundTags.IG_FX_ITEM_MAGICSTICK);

        yield return new WaitForSeconds(0.3f);

        if (_magicwandBurst == null)
        {
            var hammerBurst = (GameObject)this.flyweights.Acquire((int)Fly.Indexer.MagicWandBurst);
            _magicwandBurst = hammerBurst.GetComponent<PackedSprite>();
        }

        var pos = lhs.transform.position;
        pos.z -= 200;
        _magicwandBurst.transform.position = pos;
        _magicwandBurst.PlayAnim(0);//play animation
        _magicwandBurst.SetAnimCompleteDelegate(delegate(SpriteBase anim)
        {
            _magicwandBurst.SetAnimCompleteDelegate(null);
            this.flyweights.Release(_magicwandBurst.gameObject);
            _magicwandBurst = null;

            this.flyweights.Release(_magicwand.gameObject);
            _magicwand = null;

            var hyperCategory = HyperCategory.MagicWand;
            // The wand equips a hyper on the jewel held by the hold at completion time; it does
            // not bang the hold.
            lhs.jewel.EquipHyper(hyperCategory);

            FinishUsingItem();
        });
    }
}
