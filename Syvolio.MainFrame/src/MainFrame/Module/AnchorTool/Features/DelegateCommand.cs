/*
 * Adapts delegates to WPF's ICommand: Execute forwards the parameter to a stored action,
 * CanExecute consults an optional predicate, and callers must call RaiseCanExecuteChanged
 * themselves to make bound controls re-query availability.
 */
using System;
using System.Windows.Input;

namespace Syvolio.MainFrame.Module.AnchorTool.Features
{
    public class DelegateCommand : ICommand
    {
        /// <summary>
        /// 执行命令的回调
        /// </summary>
        public Action<object> executeAction;
        /// <summary>
        /// 判断当前命令是否可用
        /// </summary>
        private Func<object, bool> canExecuteFunc;

        /// <summary>
        /// 可用状态变化
        /// </summary>
        public event EventHandler CanExecuteChanged;
        /// <summary>
        /// Nothing raises this automatically, so a bound button's enabled state updates only when
        /// the owner calls this after its predicate's inputs change.
        /// </summary>
        public void RaiseCanExecuteChanged()
        {
            this.CanExecuteChanged?.Invoke(this, EventArgs.Empty);
        }

        public DelegateCommand(Action<object> execuate)
            : this(execuate, null)
        {
        }

        public DelegateCommand(Action<object> execute, Func<object, bool> canExecute)
        {
            // A null action returns before either field is set, so the predicate is dropped too:
            // CanExecute then reports true and Execute does nothing, with no exception.
            if (execute == null)
            {
                return;
            }
            this.executeAction = execute;
            this.canExecuteFunc = canExecute;
        }

        /// <summary>
        /// 判断当前命令可是否执行
        /// </summary>
        /// <param name="parameter"></param>
        /// <returns></returns>
        public bool CanExecute(object parameter)
        {
            // With no predicate the command counts as always available.
            if (canExecuteFunc == null)
            {
                return true;
            }
            return canExecuteFunc(parameter);
        }

        /// <summary>
        /// 执行命令
        /// </summary>
        /// <param name="parameter"></param>
        public void Execute(object parameter)
        {
            // Guards the null-action case left by the constructor.
            if (executeAction == null)
            {
                return;
            }
            executeAction(parameter);
        }
    }
}
