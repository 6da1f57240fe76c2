/* Stand-in for the maker's Cube.Settings library: a settings folder kept in the registry key
 * HKCU\Software\{company}\{product}, the startup entry and the version, written from the
 * program's callers. */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using Microsoft.Win32;

namespace Cube.Settings
{
    public enum SettingsType { Registry }

    /// <summary>Settings of type T stored in the registry, one value per [DataMember].</summary>
    public class SettingsFolder<T> : INotifyPropertyChanged where T : INotifyPropertyChanged, new()
    {
        public SettingsFolder(string company, string product)
        {
            Product = product;
            _location = $@"Software\{company}\{product}";
            Version = new SoftwareVersion(typeof(T).Assembly);
        }

        public string Product { get; }
        public SoftwareVersion Version { get; }
        public Startup Startup { get; } = new Startup();
        public bool AutoSave { get; set; }
        public T Value { get; private set; }

        public event EventHandler<ValueChangedEventArgs<T>> Loaded;
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>Reads the key into a new T (defaults where it is absent) and raises Loaded.</summary>
        public void Load()
        {
            var old = Value;
            using (var key = Registry.CurrentUser.OpenSubKey(_location))
            {
                Value = (T)Read(typeof(T), key);
            }
            if (old != null) old.PropertyChanged -= WhenChanged;
            Value.PropertyChanged += WhenChanged;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Value)));
            Loaded?.Invoke(this, new ValueChangedEventArgs<T>(old, Value));
        }

        public void Save()
        {
            if (Value != null) using (var key = Registry.CurrentUser.CreateSubKey(_location)) Write(Value, key);
            OnSaved(new KeyValueEventArgs<SettingsType, string>(SettingsType.Registry, _location));
        }

        protected virtual void OnSaved(KeyValueEventArgs<SettingsType, string> e) { }

        private readonly string _location;

        private void WhenChanged(object sender, PropertyChangedEventArgs e)
        {
            if (AutoSave) Save();
            PropertyChanged?.Invoke(this, e);
        }

        private static PropertyInfo[] Members(Type type) =>
            type.GetProperties().Where(p => p.IsDefined(typeof(DataMemberAttribute))).ToArray();

        private static bool IsContract(Type type) => type.IsDefined(typeof(DataContractAttribute));

        private static object Read(Type type, RegistryKey key)
        {
            var dest = Activator.CreateInstance(type);
            if (key == null) return dest;
            foreach (var p in Members(type))
            {
                if (IsContract(p.PropertyType))
                {
                    using (var sub = key.OpenSubKey(p.Name)) p.SetValue(dest, Read(p.PropertyType, sub));
                    continue;
                }
                var value = key.GetValue(p.Name);
                if (value == null) continue;
                if (p.PropertyType == typeof(DateTime))
                {
                    p.SetValue(dest, DateTime.Parse((string)value, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind));
                }
                else if (p.PropertyType == typeof(bool)) p.SetValue(dest, Convert.ToInt32(value) != 0);
                else if (p.PropertyType.IsEnum) p.SetValue(dest, Enum.ToObject(p.PropertyType, Convert.ToInt32(value)));
                else p.SetValue(dest, Convert.ChangeType(value, p.PropertyType, CultureInfo.InvariantCulture));
            }
            return dest;
        }

        private static void Write(object src, RegistryKey key)
        {
            foreach (var p in Members(src.GetType()))
            {
                var value = p.GetValue(src);
                if (value == null) continue;
                if (IsContract(p.PropertyType))
                {
                    using (var sub = key.CreateSubKey(p.Name)) Write(value, sub);
                }
                else if (value is DateTime time) key.SetValue(p.Name, time.ToString("o", CultureInfo.InvariantCulture));
                else if (value is bool || value is Enum) key.SetValue(p.Name, Convert.ToInt32(value), RegistryValueKind.DWord);
                else key.SetValue(p.Name, value);
            }
        }
    }

    /// <summary>The value under HKCU\Software\Microsoft\Windows\CurrentVersion\Run.</summary>
    public class Startup
    {
        private const string RunKey = @"Software\Microsoft\Windows\CurrentVersion\Run";

        public string Name { get; set; }
        public string Command { get; set; }

        public bool Enabled
        {
            get { using (var key = Registry.CurrentUser.OpenSubKey(RunKey)) return key?.GetValue(Name) != null; }
            set
            {
                using (var key = Registry.CurrentUser.CreateSubKey(RunKey))
                {
                    if (value) key.SetValue(Name, Command);
                    else key.DeleteValue(Name, false);
                }
            }
        }
    }

    /// <summary>The version of the assembly that holds the settings type.</summary>
    public class SoftwareVersion
    {
        public SoftwareVersion(Assembly assembly) { _number = assembly.GetName().Version; }

        private readonly Version _number;
        public int Digit { get; set; } = 4;

        public override string ToString() => ToString(false);

        public string ToString(bool architecture) => architecture
            ? $"{_number.ToString(Digit)} ({(Environment.Is64BitProcess ? "x64" : "x86")})"
            : _number.ToString(Digit);
    }
}
