// Engine stand-in: the bridge to the Android Java side. There is no Java virtual machine behind the
// stand-in: a static field read gives an object that stands for it, and a call is only logged. Not the
// Unity engine itself.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        readonly string m_ClassName;

        public AndroidJavaObject(string className)
        {
            m_ClassName = className;
        }

        public void Call(string methodName, params object[] args)
        {
            Debug.Log("Java call " + m_ClassName + "." + methodName + "(" + string.Join(", ", args) + ")");
        }

        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }

        public FieldType GetStatic<FieldType>(string fieldName)
        {
            if (typeof(FieldType) == typeof(AndroidJavaObject))
            {
                return (FieldType)(object)new AndroidJavaObject(fieldName);
            }
            return default(FieldType);
        }
    }
}
