/*
 * Declares a title type that adds nothing to BaseTitle, so it only has the enter tween and
 * destroy-on-hide behaviour.
 */
using UnityEngine;
using UnityEngine.UI;
using LuaFramework;
using DG.Tweening;

public class MatchAwardInfoTitle : BaseTitle {

}
