/*
 * Inspector for VibrationString that draws default fields, then calls CreateWater outside play
 * mode.
 */
using UnityEngine;
using UnityEditor;

[CustomEditor(typeof(VibrationString))]
public class VibrationStringEditor : Editor {

	public override void OnInspectorGUI () {
		DrawDefaultInspector();
		// No change check, so CreateWater runs on every inspector GUI pass in edit mode.
		if (!Application.isPlaying) {
			var vibe = target as VibrationString;
			vibe.CreateWater();
		}
	}
}
