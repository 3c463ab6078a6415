/*
 * Loads a queue of assembly bundles one at a time and then puts a "DriveWithLua" component on a
 * new GameObject. Update starts the next load only while no load is running. When the queue is
 * empty it uses the assembly loaded last, which is the main one because that is queued last. A
 * failed load sets UpdateControl to its exception state, and the queue then stops.
 */
using UnityEngine;
using System;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;

namespace GameUpdate
{
    public class DllLoader : MonoBehaviour
    {
        Assembly assembly;
        bool _isStart, _isDownload;

        List<string> _dllAbList;
        string _curPath;

        void Start()
        {
            _dllAbList = new List<string>();
            _dllAbList.AddRange(ResURL.DllList);
            // The main assembly goes last, so `assembly` holds it once the queue runs dry.
            _dllAbList.Add(ResURL.MAIN_DLL_NAME);
            _isStart = true;
        }

        void Update()
        {
            if (_isStart && !_isDownload)
            {
                if (_dllAbList.Count > 0)
                {
                    LoadDllAb(_dllAbList[0]);
                    _dllAbList.RemoveAt(0);
                }
                else
                {
                    Type t = assembly.GetType("DriveWithLua");
                    Debug.Log(t);
                    GameObject obj = new GameObject();
                    obj.AddComponent(t);
                    // Clearing _isStart stops Update for good, so the component is added only
                    // once.
                    _isStart = false;
                }
            }
        }

        void LoadDllAb(string dllAbPath)
        {
            // _isDownload stays true until LoadDllAction ends with success. That gate stops Update
            // from starting a second coroutine meanwhile.
            _isDownload = true;
            _curPath = dllAbPath;
            StartCoroutine(LoadDllAction());
        }
        IEnumerator LoadDllAction()
        {
            string path = ResURL.GetABFullPath(_curPath + ResURL.AB_EXTENSION, true, true);
            Debug.Log(path);
            WWW www = new WWW(path);
            yield return www;
            while (!www.isDone) yield return null;
            if (!string.IsNullOrEmpty(www.error))
            {
                Debug.Log(www.error);
            }
            // A failed request gives null bytes. These still pass through Dec2, and a null result
            // from Dec2 is then treated as failure.
            byte[] dllBytes = string.IsNullOrEmpty(www.error) ? www.bytes : null;
            www.Dispose();

            //解密bytes
            dllBytes = EncDec.Dec2(dllBytes);
            Debug.Log("Dec:" + _curPath);
            if (dllBytes == null)
            {
                Debug.LogError("dllBytes 为空");
                UpdateControl control = GetComponent<UpdateControl>();
                control.SetUpdateWorkState(UpdateWorkState.Exception);
                control.SetTip("<color=#ff0000>加载文件失败</color>");
                // Leaving here skips resetting _isDownload. Update then loads nothing more and
                // never adds the component.
                yield break;
            }
            else
            {
                assembly = Assembly.Load(dllBytes);
            }
            _isDownload = false;

        }
    }
}
