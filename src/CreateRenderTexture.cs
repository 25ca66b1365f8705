/*
 * At Awake, sizes a temporary render texture from a CPU score and the screen dpi, then makes it
 * this camera's target. After the base class's one-second delay, CommitProperies broadcasts it
 * through the static OnCameraTextureRender event, which RenderTexturePerResolution listens to.
 */
using UnityEngine;
using Newtonsoft.Json;

public class CreateRenderTexture : StructuredBehaviour
{
	
	/// <summary>
	/// Static, so each instance's Awake overwrites the texture held here.
	/// </summary>
	public static RenderTexture renderTexture ;

	const int BasicRequiedFrequncy=4700;

	const int ModerateRequiedFrequncy=11000;

	

	public delegate void CameraCreateTexture(RenderTexture texture);

	public static event CameraCreateTexture OnCameraTextureRender;
	public override void CollectComponent()
	{
		base.CollectComponent();
		
		GetGraphics();

		Debug.LogFormat("<color=yellow> DPI : {0} MHG:  {1} Processor: {2}</color> ",Screen.dpi,SystemInfo.processorFrequency,SystemInfo.processorCount);
		 
		// Above 360 dpi or at Basic, the texture is half size; at VeryBasic it is quarter size;
		// otherwise it is full screen. A VeryBasic device above 360 dpi takes the first branch.
		// For example, 1920x1080 at Basic gives 960x540 with a 16-bit depth buffer.
		if(Screen.dpi>360 || GetGraphics()==Graphics.Basic)
		{
			 renderTexture = RenderTexture.GetTemporary(
			Screen.width/2 ,Screen.height/2, 16);
		}else if(GetGraphics()==Graphics.VeryBasic)
		{
				 renderTexture = RenderTexture.GetTemporary(
			Screen.width/4 ,Screen.height/4, 16);
		}
		else{
			 renderTexture = RenderTexture.GetTemporary(
			Screen.width ,Screen.height, 16);
		}
		GetComponent<Camera>().targetTexture=renderTexture;
	}
	public override void CommitProperies()
	{
		base.CommitProperies();
		DispatchOnCameraTextureRender(renderTexture);
	}

	void DispatchOnCameraTextureRender(RenderTexture texture)
	{
		OnCameraTextureRender?.Invoke(texture);
	}



	Graphics GetGraphics()
	{
		Graphics graphics=Graphics.None;
		int CR= SystemInfo.processorCount;
		int CF=SystemInfo.processorFrequency;
		float DPI=Screen.dpi;


		// The score is cores times MHz. For example, 4 cores at 2000 give 8000, which is Basic
		// (above 4700, not above 11000), and 8 cores at 2000 give 16000, which is Moderate. A
		// score of exactly 11000 stays Basic.
		int GraphAssess=CR*CF;

		 if(GraphAssess > ModerateRequiedFrequncy)
		 {
			 graphics = Graphics.Moderate;
		 } else if(GraphAssess > BasicRequiedFrequncy)
		 {
			 graphics= Graphics.Basic;
		 }else{
			 graphics=Graphics.VeryBasic;
		 }

		return graphics;
	}


	
	
}
