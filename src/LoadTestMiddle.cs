/*
 * Two startup behaviours that each load a named scene in Start; the second one first sets the web
 * controller's base URL and installs a debugger, with debugging disabled.
 */
using com.VelteRel.Debug;
using UnityEngine;
using UnityEngine.Events;
using com.VelteRel;

public class LoadTestBattle : MonoBehaviour {

    void Awake() {
    }

    void Start() {
        Application.LoadLevel("TestNewInput");
    }

    void Update() {
    }

}
public class LoadTestMiddle : MonoBehaviour {

    void Awake() {
        UnityWebController.SetBaseUrl("http://203.0.113.10");
        DebugManager.SetDebuger(new UDebuger());
        // This setup runs in Awake, so it is in place before this object's Start loads the next
        // scene.
        DebugManager.Enable(false);
    }

    void Start() {
        Application.LoadLevel("LoadTestMiddle");
    }

    void Update() {
    }

}
