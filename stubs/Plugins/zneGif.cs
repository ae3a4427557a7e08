// Stand-in for the zneGIF plug-in (GIF player): StbImageSharp decodes the frames, one Texture2D each, stepped by their own delays.
using System.Collections.Generic;
using System.IO;
using StbImageSharp;
using UnityEngine;

public class zneGifClip {

	public readonly List<Texture2D> frames = new List<Texture2D> ();
	public readonly List<float> delays = new List<float> ();

	public bool HasError () {
		return frames.Count == 0;
	}
}

public class zneGifComponent : MonoBehaviour {

	public zneGifClip _clip;
	protected bool playing;
	protected int frame;
	protected float frameTime;

	public void LoadGifClipByStream (Stream stream) {
		_clip = new zneGifClip ();
		frame = 0;
		frameTime = 0f;
		try {
			foreach (AnimatedFrameResult result in ImageResult.AnimatedGifFramesFromStream (stream)) {
				_clip.frames.Add (new Texture2D (result.Width, result.Height));
				_clip.delays.Add (result.DelayInMs / 1000f);
			}
		} catch (System.Exception) {
			_clip.frames.Clear ();
		}
	}

	public void Play () {
		playing = true;
	}

	public void Pause () {
		playing = false;
	}
}

// Shows the clip's current frame on its object's renderer material or GUITexture while playing.
public class zneGifAnimation : zneGifComponent {

	void Update () {
		if (!playing || _clip == null || _clip.HasError ()) {
			return;
		}
		frameTime += Time.deltaTime;
		if (frameTime >= _clip.delays[frame]) {
			frameTime -= _clip.delays[frame];
			frame = (frame + 1) % _clip.frames.Count;
		}
		if (renderer != null) {
			renderer.material.mainTexture = _clip.frames[frame];
		} else if (guiTexture != null) {
			guiTexture.texture = _clip.frames[frame];
		}
	}
}
