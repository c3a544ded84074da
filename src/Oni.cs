/*
 * Drives a boss's hit, weak-point break and emotion overlay animations on top of Boss.
 * AnimTakeDamage is the entry point. It swaps the body image to a hurt frame through a single
 * _animTakeDamage coroutine, whose countdown is shared in _remainTime. It also starts a separate
 * break clip for weak-point hits.
 */
using UnityEngine;
using System.Collections;
using XLua;

[Hotfix]
public class Oni : Boss
{
    /// ---------------------------------------------------
    [SerializeField]
    private Animation _animLeft;

    /// ---------------------------------------------------
    [SerializeField]
    private Animation _animRight;

    /// ---------------------------------------------------
    [SerializeField]
    private PackedSprite _spriteLeft;

    /// ---------------------------------------------------
    [SerializeField]
    private PackedSprite _spriteRight;

    /// ---------------------------------------------------
    [SerializeField]
    private Animation _animBreak;

    /// ---------------------------------------------------
    /// 表情剩余持续时间
    private float _remainTime;
    
    /// ---------------------------------------------------
    public override void OnDestroy()
    {
        _animLeft = null;
        _animRight = null;

        _spriteLeft = null;
        _spriteRight = null;

        _animBreak = null;
        base.OnDestroy();
    }

    /// ---------------------------------------------------
    /// 初始化怪物
    /// ---------------------------------------------------
    /// <param name="s">Stage对象</param>
    /// <param name="b">BaseHold对象</param>
    /// ---------------------------------------------------
    public override void Init(Stage s,BaseHold b,bool isBisym = false)
    {
        base.Init(s, b, isBisym);
        // Base setup runs first; the overlays then start hidden and are shown only while a
        // coroutine plays them.
        _animLeft.gameObject.SetActive(false);
        _animRight.gameObject.SetActive(false);
        _animBreak.gameObject.SetActive(false);
    }

    /// ---------------------------------------------------
    /// 播放表情动画
    /// ---------------------------------------------------
    /// <param name="frame">表情动画帧号</param>
    /// ---------------------------------------------------
    /// <returns></returns>
    /// ---------------------------------------------------
    private IEnumerator _showEmotion(int frame)
    {
        // The left overlay starts at once and the right follows 0.5 s later with the same frame,
        // so the two play staggered; both stay visible until the right clip has finished.
        _animLeft.gameObject.SetActive(true);
        _spriteLeft.SetFrame(0, frame);
        _animLeft.Play("Oni_Emotion");
        yield return new WaitForSeconds(0.5f);

        _animRight.gameObject.SetActive(true);
        _spriteRight.SetFrame(0, frame);
        _animRight.Play("Oni_Emotion");
        yield return new WaitForSeconds(_animRight["Oni_Emotion"].length);

        _animLeft.gameObject.SetActive(false);
        _animRight.gameObject.SetActive(false);
    }

    /// ---------------------------------------------------
    /// 播放受击动画
    /// ---------------------------------------------------
    /// <param name="isWeakPoint">被攻击点是否为弱点</param>
    /// ---------------------------------------------------
    public override void AnimTakeDamage(bool isWeakPoint)
    {
        // A positive _remainTime means _animTakeDamage is already running, so the timer is just
        // reset to 1 s instead of starting a second coroutine; e.g. a hit at 0 s and another at
        // 0.6 s keeps the hurt frame until about 1.6 s.
        if (_remainTime > 0)
        {
            // 如果受击时，怪物正在播受击动画，则延长其持续时间。
            _remainTime = 1;
        }
        else
        {
            // StartCoroutine runs the coroutine up to its first yield, so _remainTime is already 1
            // when this returns and a second hit in the same frame takes the branch above.
            StartCoroutine(_animTakeDamage());
        }

        if (isWeakPoint)
        {
            // Started on every weak-point hit, independently of the hurt timer.
            StartCoroutine(_breakEffect());
        }
    }

    /// ---------------------------------------------------
    /// 播放破坏效果
    /// ---------------------------------------------------
    /// <returns></returns>
    private IEnumerator _breakEffect()
    {
        _animBreak.gameObject.SetActive(true);
        _animBreak.Play("Oni_Break");
        yield return new WaitForSeconds(_animBreak["Oni_Break"].length);
        _animBreak.gameObject.SetActive(false);
    }

    /// ---------------------------------------------------
    /// 播放受击动画
    /// ---------------------------------------------------
    /// <returns></returns>
    private IEnumerator _animTakeDamage()
    {
        // Frame 1 of the body image is the hurt look and frame 0 the normal one; the loop counts
        // _remainTime down by frame time, and AnimTakeDamage may push it back up to 1 while it
        // runs.
        image.SetFrame(0, 1);
        _remainTime = 1;
        while (_remainTime > 0)
        {
            _remainTime -= Time.deltaTime;
            yield return null;
        }
        // Leaves the timer at exactly 0, the idle value AnimTakeDamage tests for.
        _remainTime = 0;
        image.SetFrame(0, 0);
    }
}
