/*
 * A camera image effect that blits every frame through a shader with a _Brightness value. Tween
 * starts moving brightness toward a target from its current value, using unscaled time; Update
 * interpolates and invokes the callback once at the end.
 */
using UnityEngine;
namespace com.rg.VeldeTor
{
public class UtilCameraBrightTween : ImageEffectBase
{
    public float brightness = 1f;
    private float src = 1f;
    private float dest = 1f;
    private float during = 0.5f;
    private float deltaTime;    
    private MDele.MCallback callback;
    void Start()
    {
        shader = Shader.Find("Rg/CameraShader");
    }
	// Called by camera to apply image effect
	void OnRenderImage (RenderTexture source, RenderTexture destination){
        material.SetFloat("_Brightness", brightness);
		Graphics.Blit(source, destination, material);
	}
    public void Tween(float _src, float _dest, float _during, MDele.MCallback _callback)
    {
        src = _src;
        dest = _dest;
        during = _during;
        callback = _callback;
        this.enabled = true;
        // Shortens the remaining time by the progress already made. With src 0, dest 1, during 0.5
        // and brightness 0.4, the remaining time is 0.5*(1-0.4)=0.3 seconds.
        deltaTime = _dest == _src ? 0f : during * (1f - (brightness - _src) / (_dest - src));       
        if (deltaTime <= 0)
        {
            // Already at or past the target: Update ends the tween on the next frame, so the
            // callback still runs after the caller's own code, as with a longer tween.
            brightness = dest;
            deltaTime = float.Epsilon;
        }
    }
    void Update()
    {        
        if (deltaTime > 0)
        {
            deltaTime -= Time.unscaledDeltaTime;
            // The fraction passes 1 on the last frame, but Mathf.Lerp clamps it, so brightness
            // ends exactly on dest.
            brightness = Mathf.Lerp(src, dest, 1f - deltaTime / during);
            if (deltaTime <= 0 && callback != null)
                callback.Invoke();
        }        
    }
}
}
