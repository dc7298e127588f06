/*
 * Extension method that adds an item to a collection on the application's UI thread and blocks the
 * caller until the add has run.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace TortaTec
{
    public static class CollectionHelper
    {
        /// <summary>
        /// 在界面线程中向集合添加元素
        /// </summary>
        public static void InvokeAdd<T>(this ICollection<T> collection, T addObject)
        {
            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                collection.Add(addObject);
            }));
        }
    }
}
