/*
 * Serializable filter base class holding only an Enabled flag, which starts true.
 */
#region Using Directives

using System;
#endregion

namespace LogViewer.Filter
{
    [Serializable]
    public class BaseFilter
    {
        public bool Enabled = true;

        public BaseFilter()
        {
        }
    }

}
