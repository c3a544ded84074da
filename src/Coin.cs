/*
 * Holds a coin's sprite and animation. Setting alpha copies the value into the sprite colour's
 * alpha. AnimCoin restarts the EggEscape clip and returns its length, so callers know how long it
 * runs.
 */
using UnityEngine;

public class Coin : MonoBehaviour
{
    public Coin()
    {
    }

    public PackedSprite sprite
    {
        get { return _sprite; }
    }

    public float alpha
    {
        get { return _alpha; }
        set
        {
            _alpha = value;
            _sprite.color.a = this.alpha;
        }
    }

    void Start()
    {

    }

    void Update()
    {
        
    }

    void OnDestroy()
    {
        _sprite = null;
        _anim = null;
    }

    public float AnimCoin()
    {
        // Returns 0 when no Animation is assigned, so callers get a zero duration.
        if (_anim == null)
            return 0;

		_anim.Stop();
		_anim.Play("EggEscape");
		return _anim["EggEscape"].length;
    }

    [SerializeField] private PackedSprite _sprite;
    [SerializeField] private Animation _anim;
    private float _alpha;
}
