using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace QuanoTec.Mini.FileExchange.Utilities
{
    /// <summary>
    /// リストビューの項目を扱うユーティリティです。
    /// </summary>
    public static class ListViewUtility
    {
        /// <summary>
        /// 各項目に処理を行います。処理の中で項目を削除しても構いません。
        /// </summary>
        public static void ForEach(IList items, Action<ListViewItem> action)
        {
            foreach (ListViewItem item in items.Cast<ListViewItem>().ToArray())
            {
                action(item);
            }
        }

        /// <summary>
        /// Tag が T の各項目の Tag に処理を行います。
        /// </summary>
        public static void ForEachTag<T>(IList items, Action<T> action)
        {
            ItemsTagToList<T>(items).ForEach(action);
        }

        /// <summary>
        /// Tag が T の項目の Tag をリストにします。
        /// </summary>
        public static List<T> ItemsTagToList<T>(IList items)
        {
            return items.Cast<ListViewItem>().Select(item => item.Tag).OfType<T>().ToList();
        }
    }
}
