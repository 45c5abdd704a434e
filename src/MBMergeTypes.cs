/*
 * A progress callback taking a message and a value, plus an object-source filter enum.
 */
using UnityEngine;
using DigitalOpus.MB.Core;

public delegate void ProgressUpdateDelegate(string msg,float progress);

public enum MB_ObjsToCombineTypes{prefabOnly,sceneObjOnly,dontCare};
