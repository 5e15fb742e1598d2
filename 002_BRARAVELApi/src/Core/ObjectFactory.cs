/*
 * Static service locator that keeps objects per type T and then per name, with "default" as the
 * default name. Register adds or overwrites an entry. Resolve returns it cast to T, and UnRegister
 * drops every name under a type. Create builds a new instance of a registered object's runtime
 * type and stores it under the given name. Register must run before Resolve or Create for a type,
 * or they throw SystemException. The container is a static field, so every caller in the process
 * shares it.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using BRARAVEL.Api.Common.Logger;

namespace BRARAVEL.Api.Core
{
    /// <summary>
    /// ObjectFactory
    /// </summary>
    public class ObjectFactory
    {
        private static readonly ILogger log = LogFactory.Get();
        /// <summary>
        /// 对象容器
        /// </summary>
        private static readonly Dictionary<Type, Dictionary<string, object>> container =
            new Dictionary<Type, Dictionary<string, object>>();

        /// <summary>
        /// 注册类型
        /// </summary>
        /// <typeparam name="T">类型名称</typeparam>
        /// <param name="obj">对象</param>
        /// <param name="name">对应的名称</param>
        public static void Register<T>(object obj, string name = "default")
        {
            var type = typeof(T);
            if (!container.ContainsKey(type))
            {
                container[type] = new Dictionary<string, object>();
            }


            // A second registration with the same type and name replaces the first without notice.
            // The object is not checked to be a T at this point.
            container[type][name] = obj;
            log.Debug("Register " + type.Name + " success");
        }

        /// <summary>
        /// 反注册
        /// </summary>
        /// <typeparam name="T">类型名称</typeparam>
        public static void UnRegister<T>()
        {
            var type = typeof(T);
            if (container.ContainsKey(type))
            {
                // The whole inner dictionary is removed, so every named object for T goes, not
                // only "default".
                var result = container.Remove(type);
                log.Debug($"UnRegister Type: {type.Name}: {result}");
            }
        }

        /// <summary>
        /// 根据指定的 类型、名称 获取该模块下的对象。
        /// </summary>
        /// <typeparam name="T">类型</typeparam>
        /// <param name="name">对应的名称</param>
        /// <returns></returns>
        public static T Resolve<T>(string name = "default")
        {
            var type = typeof(T);
            if (container.ContainsKey(type) && container[type].ContainsKey(name))
            {
                // The cast happens here because Register accepts any object, so an entry that is
                // not a T throws InvalidCastException.
                var obj = (T)container[type][name];
                return obj;
            }
            else
            {
                throw new SystemException($"Resolve Faild, No object for [{type}] with name [{name}] found.");
            }
        }

        /// <summary>
        /// 根据指定的类型、名称创建新的对应的模块下的对象。（名称为key，存入容器中）
        /// </summary>
        /// <typeparam name="T">类型</typeparam>
        /// <param name="name">对应的名称</param>
        /// <returns></returns>
        public static T Create<T>(string name = "default", params object[] args)
        {
            var type = typeof(T);
            if (container.ContainsKey(type) && container[type].Count > 0)
            {
                object baseObj = null;
                // Whichever entry the dictionary enumerates first becomes the template. The name
                // argument plays no part in choosing it.
                foreach (var kvp in container[type])
                {
                    baseObj = kvp.Value;
                    break;
                }

                // This is only reached when null itself was registered as that first entry.
                if (baseObj == null)
                {
                    throw new SystemException($"Create Faild, No object for [{type}] found.");
                }

                object newObj;
                if (args == null || args.Length == 0)
                {
                    // Without args, the template's runtime type needs a public parameterless
                    // constructor. With args, Activator picks a constructor matching them and
                    // throws MissingMethodException if there is none.
                    newObj = Activator.CreateInstance(baseObj.GetType());
                }
                else
                {
                    newObj = Activator.CreateInstance(baseObj.GetType(), args);
                }

                // The new object replaces any entry of the same name, including the template
                // itself if it was registered under that name.
                container[type][name] = newObj;

                return (T)newObj;
            }
            else
            {
                throw new SystemException($"Create Faild, No object for [{type}] found.");
            }
        }
    }
}
