/*
 * Lazily creates one T per closed type on the first read of Instance. The protected constructor
 * throws if an instance already exists, then calls the overridable Init.
 */
using System;
using UnityEngine;
 public abstract class Singleton<T> where T:class,new()
 {
     protected Singleton()
     {
         if (_instance != null)
         {
             throw new Exception("this " + typeof(T) + " is Sinleton");
         }
         // Init runs before the derived constructor's body, so an override cannot rely on fields
         // that body sets.
         Init();
     }
     private static T _instance;
     public static T Instance
     {
         get
         {
             if (_instance == null)
             {
                 _instance = new T();
             }

             return _instance;
         }


     }
     
     public virtual void Init()
     {
         Debug.Log("Base Singleton init!!");
     }
 }
