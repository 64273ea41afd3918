/*
 * Generic keyed registry with one lazily created shared instance per K,T pair. Add keeps the first
 * entity stored under a key and ignores later ones, Get returns default(T) for missing keys, and
 * Dict exposes the live dictionary itself.
 */
using UnityEngine;
using System.Collections.Generic;

public class TManager<K,T>
{
   public TManager()
   {
       
   }
   private static TManager<K,T> ms_Instance;
   public static TManager<K,T> Instance()
   {
       if (TManager<K,T>.ms_Instance == null)
       {
           TManager<K,T>.ms_Instance = new TManager<K,T>();
       }
       return TManager<K,T>.ms_Instance;
   }
   
   private Dictionary<K, T> m_Dict = new Dictionary<K, T>();

   public Dictionary<K, T> Dict
   {
        get { return m_Dict;}
   }

   public void Add(K key, T entity)
   {
        if( !m_Dict.ContainsKey(key))
        {
            m_Dict[key] = entity;
        }
   }

   public void Remove(K key)
   {
       if( m_Dict.ContainsKey(key))
       {
           m_Dict.Remove(key);
       }
   }
   
   public void Clear()
   {
       m_Dict.Clear();
   }

   public T Get(K key)
   {
       if( m_Dict.ContainsKey(key))
       {
            return m_Dict[key];
       }

       return default(T);
   }
}
