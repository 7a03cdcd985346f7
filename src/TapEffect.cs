/*
 * Moves an object to the pointer every frame and drives particles: a burst of emit particles on
 * press, and a continuous effect while the button is held.
 */
using UnityEngine;

public class TapEffect : MonoBehaviour {
	
    [SerializeField] private GameObject obj;
    [SerializeField] private ParticleSystem tapEffect;
    [SerializeField] private ParticleSystem drugEffect;
    [SerializeField] private Camera _camera;
    [SerializeField, MyRange(1, 200)] private int emit;


	void Start () {
        drugEffect.Stop();
    }
	
	void Update () {
        //マウスポジションを取得してOBJの座標に
		var mousePos = _camera.ScreenToWorldPoint (Input.mousePosition + _camera.transform.forward * 10.0f);
		obj.transform.position = mousePos;

        //押した時
        if (Input.GetMouseButtonDown(0))
        {
            tapEffect.Emit(emit);
            drugEffect.Play();
        }

        //離した時
        if (Input.GetMouseButtonUp(0))
        {
            drugEffect.Stop();
        }
    } 
}
