using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace IPAddressSetup.BaseClass
{
    /// <summary>
    /// Base class for view models that raises INotifyPropertyChanged for bindings.
    /// </summary>
    public class ViewModelBase : INotifyPropertyChanged
    {
        /// <summary>
        /// プロパティ値が変更したことを通知するイベント
        /// </summary>
        public event PropertyChangedEventHandler? PropertyChanged;

        /// <summary>
        /// プロパティ値の変更を通知する
        /// </summary>
        /// <param name="propertyName">プロパティ名</param>
        /// <remarks>CallerMemberName 属性は C#5.0 から追加された属性で、
        /// 呼び出し元のプロパティ名を別途指定しなくても自動で取得する</remarks>
        public void RaisePropertyChanged([CallerMemberName] string? propertyName = null)
        {
            // The null-conditional call does nothing when no handler is attached. With no name
            // given, the caller's member name is used.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// プロパティ変更通知メソッド【互換性のため残しておくメソッド】
        /// </summary>
        /// <param name="info">プロパティ名</param>
        protected void NotifyPropertyChanged(string info)
        {
            // Same effect as RaisePropertyChanged, but the name must always be passed in.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(info));
            }
        }

        /// <summary>
        /// ViewModel の値変更を行うヘルパーメソッド
        /// </summary>
        /// <typeparam name="T">プロパティの型</typeparam>
        /// <param name="target">ターゲットのプロパティ</param>
        /// <param name="value">新しい値</param>
        /// <param name="propertyName">プロパティ名</param>
        /// <returns>true:変更あり false:変更なし</returns>
        public bool SetProperty<T>(ref T target, T value, [CallerMemberName] string? propertyName = null)
        {
            // 現在の値と新しい値が等しい場合はなにもしない
            if (Equals(target, value))
            {
                // Returning early means equal values raise no event, which prevents loops between
                // properties that update each other.
                return false;
            }

            // The new value is stored before the event is raised, so handlers read the new value.
            target = value;

            RaisePropertyChanged(propertyName);
            return true;
        }

    }
}
