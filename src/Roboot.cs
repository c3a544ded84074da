using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using XLua;
/// -------------------------------------------------------
/// Boss - 机器人 
/// 关联：
/// Roboot.prefab
/// Roboot.cs
/// -------------------------------------------------------
[Hotfix]
public class Roboot : Boss
{
    /// -------------------------------------------------------
    /// 机头
    [SerializeField]
    private GameObject _body;

    /// -------------------------------------------------------
    /// 眼睛效果
    [SerializeField]
    private PackedSprite _eyes;

    /// -------------------------------------------------------
    /// 消失效果
    [SerializeField]
    private PackedSprite _clearEffect;

    /// -------------------------------------------------------
    /// 受击效果
    [SerializeField]
    private PackedSprite _damageEffect;

    /// -------------------------------------------------------
    /// 替身效果
    [SerializeField]
    private Animation _dummyEffect;

    /// -------------------------------------------------------
    /// 动画组件
    [SerializeField]
    private Animator _animator;
    /// -------------------------------------------------------
    /// 初始化
    /// ---------------------------------------------------
    /// <param name="s">Stage对象</param>
    /// <param name="b">BaseHold对象</param>
    /// ---------------------------------------------------
    public override void Init(Stage s, BaseHold b, bool isBisym = false)
    {
        base.Init(s, b, isBisym);
        // Effects start hidden and the scale is reset to one so each Init begins from the same
        // visual state.
        _clearEffect.gameObject.SetActive(false);
        _dummyEffect.gameObject.SetActive(false);
        _damageEffect.gameObject.SetActive(false);
        transform.localScale = Vector3.one;
    }

    void Update()
    {
    }

    /// -------------------------------------------------------
    /// 眼睛闪烁
    /// ---------------------------------------------------
    /// <returns></returns>
    /// ---------------------------------------------------
    private IEnumerator _animEyes()
    {
        // 随机时间后眨眼睛
        yield return new WaitForSeconds(Random.Range(3f, 6f));
        // After a random 3–6 s wait the eyes show frame 1 for 0.2 s, then the coroutine starts a
        // fresh copy of itself by name, so the blink keeps repeating and the string form lets
        // StopCoroutine with the same name stop it.
        _eyes.SetFrame(0, 1);
        yield return new WaitForSeconds(0.2f);
        _eyes.SetFrame(0, 0);
        StartCoroutine("_animEyes");
    }

    /// <summary>
    /// 延迟执行
    /// </summary>
    /// <param name="time">延迟时间</param>
    /// <param name="next">之后执行的回调</param>
    /// ---------------------------------------------------
    /// <returns></returns>
    /// ---------------------------------------------------
    public IEnumerator _delay(float time, System.Action next)
    {
        yield return new WaitForSeconds(time);
        // The callback is optional; a null next only produces the wait.
        if (next != null) next();
    }

    public override void OnDestroy()
    {
        _eyes = null;
        _clearEffect = null;
        _damageEffect = null;
        _dummyEffect = null;
        base.OnDestroy();
    }

    /// -------------------------------------------------------
    /// 警告显示
    /// ---------------------------------------------------
    public override void PlayShowWeakPoint()
    {
        // Returns without doing anything, so the base class's weak-point display is not run for
        // this boss.
        return;
    }

    /// -------------------------------------------------------
    /// 警告显示
    /// ---------------------------------------------------
    /// <param name="a">显示比例</param>
    /// <param name="isRising">高低音状态</param>
    /// ---------------------------------------------------
    public override void SetExposedEffectAlpha(float a, bool isRising)
    {
        // Likewise ignores the alpha and pitch state, so no exposed-effect fade is shown.
        return;
    }

    /// ---------------------------------------------------
    /// 播放受击动画
    /// ---------------------------------------------------
    /// <param name="isWeakPoint">被攻击点是否为弱点</param>
    /// ---------------------------------------------------
    public override void AnimTakeDamage(bool isWeakPoint)
    {
        // The base hit handling runs first, then the Animator jumps straight to the hurt state.
        base.AnimTakeDamage(isWeakPoint);
        _animator.Play("boss_03_hurt");
        if (isWeakPoint)
        {
            _damageEffect.gameObject.SetActive(true);
            _damageEffect.PlayAnim(0);
            // The completion handler unregisters itself before hiding the effect, so it fires once
            // per weak-point hit and does not linger into later plays of the sprite.
            _damageEffect.SetAnimCompleteDelegate((anim) =>
            {
                _damageEffect.SetAnimCompleteDelegate(null);
                _damageEffect.gameObject.SetActive(false);
            });
        }
    }

    /// ---------------------------------------------------
    /// <returns></returns>
    /// ---------------------------------------------------
    IEnumerator OnDamageAnimFinshed()
    {
        yield return new WaitForSeconds(1);
        // Resets the Animator's integer parameter "flag" to 0 one second after being started.
        _animator.SetInteger("flag", 0);
    }

    /// -------------------------------------------------------
    /// 消失动画
    /// ---------------------------------------------------
    public override void AnimClear()
    {
        _body.SetActive(false);
        ShowWeakPoint(false);
        StartCoroutine("_dummyAnim");
    }

    /// -------------------------------------------------------
    ///消失动画完毕的相应处理
    /// ---------------------------------------------------
    /// <returns></returns>
    /// ---------------------------------------------------
    IEnumerator OnClearAnimFinshed()
    {
        yield return new WaitForSeconds(1.5f);
        _body.SetActive(false);
        // Lowers the shared Jewel.readyCount after 1.5 s, once the body is hidden.
        Jewel.readyCount--;
    }
    /// -------------------------------------------------------
    /// 替身动画
    /// ---------------------------------------------------
    /// <returns></returns>
    /// ---------------------------------------------------
    private IEnumerator _dummyAnim()
    {
        // readyCount is raised for the whole 0.5 s sequence (0.2 s delay plus 0.3 s of effect) and
        // lowered at the end, so the increment and decrement stay paired as long as the coroutine
        // runs to completion.
        Jewel.readyCount++;
        yield return new WaitForSeconds(0.2f);

        _dummyEffect.gameObject.SetActive(true);
        _dummyEffect.Play("Ninja_dummy");
        yield return new WaitForSeconds(0.3f);
        _dummyEffect.gameObject.SetActive(false);
        Jewel.readyCount--;
    }
}
