/*
 * Single shared registry that creates each model type on first request and hands back the same
 * instance on later requests. Models are stored in a dictionary keyed by type name, so callers get
 * one shared instance per model type.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
/// <summary>
/// 负责管理所有的model，通过它可以获得想要的model
/// </summary>
public class ModelMgr  {

    private static ModelMgr mInstance;

    private ModelMgr() {
        dictionary = new Dictionary<string, BaseModel>();
    }

    /// <summary>
    /// Created lazily on first access.
    /// </summary>
    public static ModelMgr Instatance {
        get {
            if (mInstance == null) {
                mInstance = new ModelMgr();
            }
            return mInstance;
        }
    }

    void OnDestroy() {
        //Dictionary额外内存分配释放
        dictionary.Clear();
        dictionary = null;
    }

    /// <summary>
    /// Maps a model type's short Name to its one instance.
    /// </summary>
    private Dictionary<string, BaseModel> dictionary;

    /// <summary>
    /// Creates T with Activator.CreateInstance on first use, so T needs a public parameterless
    /// constructor.
    /// </summary>
    public T GetModel<T>() where T : BaseModel {
        Type tModel = typeof(T);
        if (dictionary.ContainsKey(tModel.Name)) {
            return dictionary[tModel.Name] as T;
        }
        T t = (T)Activator.CreateInstance(tModel);
        dictionary.Add(tModel.Name, t);
        return t;
    }
}
