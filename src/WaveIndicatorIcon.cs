/*
 * Shows a fading "+N" oxygen indicator: SetValue credits the player with the value, shows and
 * animates the content, then fades icon and text from alpha 1.5 to 0 over 1.5 seconds and hides
 * them; calls made while a fade runs are dropped.
 */
using UnityEngine;

public class WaveIndicatorIcon : MonoBehaviourAG
{
  public GameObject           content;
  public tk2dSprite           icon;
  public tk2dTextMesh         text;

  private bool                _active;
  private float               _minAlpha;
  private float               _maxAlpha = 1.5f;
  
  #region MAN_METHODS
  private void Awake()
  {
    Assert.IsAssigned(content);
    Assert.IsAssigned(icon);
    Assert.IsAssigned(text);
    
    SetActive(false);
  }
  
  /// <summary>
  /// The parameter hides the _active field, so only content visibility changes here; SetValue keeps
  /// the field.
  /// </summary>
  public override void SetActive( bool _active)
  {
    if (content == null) return;
    
    content.SetActive(_active);
  }
  
  public void SetValue(float _value)
  {
    if (_active) return; 
    
    text.text = "+" +_value.RoundToInt();
    text.Commit();
    SetActive(true);
    SetAlpha(_maxAlpha);
    content.SampleAnimation(content.animation.clip, 0);
    content.animation.Play();
    _active = true;
    
    Player.GetInstance().AddOxygen(_value);
    
    MonoSingletonPersistent<Ease>.GetInstance().Alpha(_maxAlpha, _minAlpha, 1.5f, EaseType.Out, SetAlpha, () =>
    {
      SetActive(false);
      _active = false;
    }, false);
  }
  
  private void SetAlpha(float _a)
  {
    if (icon == null || text== null) return;
    
    text.SetAlpha(_a);
    icon.SetAlpha(_a);
  }

  #endregion
}
