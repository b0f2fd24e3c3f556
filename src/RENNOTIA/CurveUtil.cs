/*
 * Static helpers for AnimationCurve: one stretches a curve's time axis to a new end, and two build
 * entry curves whose key times are tenths of a given duration.
 */
using UnityEngine;
namespace RENNOTIA
{
	public class CurveUtil {
		public CurveUtil(){
		}

		public static void scaleCurve(AnimationCurve curve, float newEnd){
			int kCount = curve.length;
			// The scale maps the last key's time onto newEnd. Example: last key at 2 and newEnd 5
			// give 2.5, so a key at 0.4 moves to 1.0. Values and tangents are kept as they are.
			float scale = newEnd / curve.keys[curve.length -1].time;
			Keyframe[] keys = new Keyframe[kCount];
			for(int i = 0;i < kCount; i ++){
				Keyframe kf = curve.keys[i];
				keys[i] = new Keyframe(kf.time*scale, kf.value, kf.inTangent,kf.outTangent);				
			}
			curve.keys = keys;
		}
		
		/// <summary>
		/// Rises past full to 1.1 at 60%, dips to 0.95 at 80% and settles at 1. Example: time 0.5
		/// puts keys at 0, 0.3, 0.4 and 0.5.
		/// </summary>
		public static AnimationCurve CreateDialogIn(float time){			
			Keyframe[] keys = new Keyframe[4];
			float tScale = time/10f;
			keys[0] = new Keyframe (0,0);
			keys[1] = new Keyframe (6*tScale,1.1f);
			keys[2] = new Keyframe (8*tScale,0.95f);
			keys[3] = new Keyframe (10*tScale ,1);
			return new AnimationCurve(keys);
		}
		
		public static AnimationCurve CreateAlphaIn(float time){
			Keyframe[] keys = new Keyframe[4];
			float tScale = time/10f;
			keys[0] = new Keyframe (0,0);
			keys[1] = new Keyframe (5*tScale,0.80f);			
			keys[2] = new Keyframe (7*tScale,0.95f);				
			keys[3] = new Keyframe (10*tScale ,1);			
			AnimationCurve curve1 = new AnimationCurve(keys);
			curve1.SmoothTangents(1, 5);
			curve1.SmoothTangents(2, 11);
			curve1.SmoothTangents(3, 0);
			return curve1;
		}
	}
}
