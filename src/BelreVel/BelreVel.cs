/*
 * Holds coroutine helpers for delayed and repeated calls, plus a named-value bag that hands
 * arguments to those callbacks. The enumerators do nothing until they are passed to
 * StartCoroutine.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;



namespace BelreVel
{
    public static class ExUtils
    {
        /// <summary>
        /// 延迟调用方法
        /// </summary>
        public static IEnumerator delayCall(Param p, float delaytime, Fun func)
        {
            yield return new WaitForSeconds(delaytime);
            func(p);
        }

        /// <param name="func">需要返回下一次要延迟的时间，为0的话就不会往下调用了。</param>
        public static IEnumerator loopCall(Param p, float startDelay, loopFun func)
        {
            yield return new WaitForSeconds(startDelay);
            float delay = func(p);
            while (delay > 0)
            {
                yield return new WaitForSeconds(delay);
                delay = func(p);
            }
        }
    }


    public class Param
    {
        public Dictionary<string, object> saved;
        
        private Param()
        {
            saved = new Dictionary<string, object>();
        }
        /// <summary>
        /// Each read of this property builds a new, empty bag, so calls can be chained, as in
        /// Param.Create.Add("n", 3).
        /// </summary>
        public static Param Create { get { return new Param(); } }
        public Param Add(string name, object obj)
        {
            // Throws if the name is already present.
            saved.Add(name, obj);
            return this;
        }
        public object vO(string name) { return saved[name]; }
        /// <summary>
        /// Each typed getter unboxes with an exact cast, so the stored type must match: a boxed int
        /// read with vF throws InvalidCastException.
        /// </summary>
        public int vI(string name)
        {
            return (int)saved[name];
        }
        public float vF(string name)
        {
            return (float)saved[name];
        }
        public byte vB(string name)
        {
            return (byte)saved[name];
        }
        public bool vb(string name)
        {
            return (bool)saved[name];
        }
        public string vS(string name)
        {
            return (string)saved[name];
        }
        public T vC<T>(string name) where T : Component { return (T)saved[name]; }
    }
}
