/// <summary>
/// Limits which objects may be combined: prefabs only, scene objects only, or either.
/// </summary>
public enum MB_ObjsToCombineTypes
{
    prefabOnly = 0,
    sceneObjOnly = 1,
    dontCare = 2,
}

public delegate void ProgressUpdateDelegate(string msg, float progress);
