// Stand-in for the maker's Lib.Base: a progress step (name, percent, index, inner step), sent over the wire.
using System;

namespace Lib.Base
{
    [Serializable]
    public class StepInfo
    {
        /// <summary>
        /// The step: an enum value (a plain number or name once it has been through JSON).
        /// </summary>
        public object Name { get; set; }

        public double Percent { get; set; }

        public int Index { get; set; }

        public StepInfo Child { get; set; }

        public StepInfo<T> To<T>()
        {
            var info = new StepInfo<T> { Name = ToName<T>(Name), Percent = Percent, Index = Index };
            ((StepInfo)info).Child = Child;
            return info;
        }

        internal static T ToName<T>(object name)
        {
            if (name == null) return default(T);
            if (name is T t) return t;
            return (T)(name is string s ? Enum.Parse(typeof(T), s) : Enum.ToObject(typeof(T), name));
        }

        public override string ToString()
        {
            return $"{Name}[{Index}] {Percent:F0}%" + (Child == null ? "" : " > " + Child);
        }
    }

    [Serializable]
    public class StepInfo<T> : StepInfo
    {
        public new T Name
        {
            get => ToName<T>(base.Name);
            set => base.Name = value;
        }

        public new StepInfo<T> Child
        {
            get => base.Child?.To<T>();
            set => base.Child = value;
        }
    }
}
