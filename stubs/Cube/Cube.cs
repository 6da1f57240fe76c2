/* Stand-in for the maker's Cube library: observable base class, event arguments and timer state,
 * written from the program's callers. */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Cube
{
    /// <summary>Base class that raises PropertyChanged when a property changes.</summary>
    [DataContract]
    public class ObservableProperty : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e) => PropertyChanged?.Invoke(this, e);

        protected bool SetProperty<T>(ref T field, T value, [CallerMemberName] string name = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;
            field = value;
            OnPropertyChanged(new PropertyChangedEventArgs(name));
            return true;
        }
    }

    public class ValueEventArgs<T> : EventArgs
    {
        public ValueEventArgs(T value) { Value = value; }
        public T Value { get; }
    }

    public static class ValueEventArgs
    {
        public static ValueEventArgs<T> Create<T>(T value) => new ValueEventArgs<T>(value);
    }

    public delegate void ValueEventHandler<T>(object sender, ValueEventArgs<T> e);

    public class ValueChangedEventArgs<T> : EventArgs
    {
        public ValueChangedEventArgs(T oldValue, T newValue) { OldValue = oldValue; NewValue = newValue; }
        public T OldValue { get; }
        public T NewValue { get; }
    }

    public class KeyValueEventArgs<TKey, TValue> : EventArgs
    {
        public KeyValueEventArgs(TKey key, TValue value) { Key = key; Value = value; }
        public TKey Key { get; }
        public TValue Value { get; }
    }

    public enum TimerState { Run, Stop }
}
