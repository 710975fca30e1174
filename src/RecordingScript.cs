/*
 * Tracks a one-way recording state. A click starts recording only after OnReadyForRecording(true)
 * has come in, and a later click marks it stopped; no flag is ever reset.
 */
using UnityEngine;

public class RecordingScript : MonoBehaviour {

    bool recording = false;
    bool stopped = false;
    bool canRecord = false;

    public void OnReadyForRecording(bool enabled)
    {
        if (enabled == true)
        {
            canRecord = true;
        }
    }
    void Start () {
	
	}
	
	public void recordingClicked () {
        if (!recording)
        {
            if (canRecord)
            {
                recording = true;
            }
        }

        else if (!stopped)
        {
            stopped = true;
        }
    }
}
