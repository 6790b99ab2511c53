/*
 * On Awake, instantiates the currentScene asset and passes it to LuaUtil.initGameObject with this
 * transform and the name "Launch".
 */
using System;
using UnityEngine;
using FennoDex.Util;

public class StartLauncher : MonoBehaviour
{
    public UnityEngine.Object currentScene;

    void Awake()
    {

        GameObject obj = GameObject.Instantiate(currentScene) as GameObject;

        LuaUtil.initGameObject(obj, transform, "Launch");
    }
}
