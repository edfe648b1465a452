/*
 * Gives press feedback without a Button: pointer down scales to 90% of a base scale and plays
 * Audio via SoundManager, and pointer up restores it. The base is the authored scale unless fScale
 * is set.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class BtnSoundEff : Base,IPointerDownHandler, IPointerUpHandler //动态添加该脚本，使不影响滚动条移动 
{

	public PlayAudio Audio;
	private Vector3 vec3Scale;
	public float fScale = -1;

	void Awake()
	{
		if(fScale == -1)
		{
			vec3Scale = transform.localScale;
		}
		else
		{
			vec3Scale = new Vector3(fScale, fScale, fScale);
		}
	}

	public void OnPointerDown (PointerEventData eventData)//点击按钮时
	{
		transform.localScale = vec3Scale * 0.9f;
		
		this.SoundManager.PlayerAudio(Audio);
	}

	public void OnPointerUp (PointerEventData eventData){//松开按钮时
		transform.localScale = vec3Scale;
	}
}
