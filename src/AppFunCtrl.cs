/*
 * Bridges application functions and a COM client. ExecuteFunction passes a function name and
 * parameter string to each registered IAppFunction whose ExampleID matches the host application
 * given to Init. A function can call back through the AppFunctionEvent delegate exposed by
 * IAppFunctionCtrl. That raises the COM-visible OnFunctionCall event and stores the client's
 * returned string in the event argument's Result.
 */
using System;
using System.Collections.Generic;
using TALDANEX.Types;
using TALDANEX.Frame;
using System.Runtime.InteropServices;
namespace TALDANEX.Controls.MapClient
{
    /// <summary>
    /// 回调函数
    /// </summary>
    public delegate string  OnFunctionCallDelegate(string Function, string Param);
    /// <summary>
    /// Dispatch-only source interface named by ComSourceInterfaces on AppFunCtrl; COM event sinks
    /// receive OnFunctionCall through DispId 0, matched by name to the event of the same name.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface IAppFunCtrlCallback
    {
        [DispId(0)]
        string OnFunctionCall(string Function, string Param);
    }
    /// <summary>
    /// 应用功能控件
    /// </summary>
    [Guid("7417766A-338E-42c4-B03E-33C2DF482439")]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [ComVisible(true)]
    [ComSourceInterfaces(typeof(IAppFunCtrlCallback))]
    public class AppFunCtrl : IAppFunctionCtrl
    {
        public event OnFunctionCallDelegate OnFunctionCall;
        /// <summary>
        /// Created once in the constructor, so IAppFunctionCtrl.AppFunctionEvent hands every caller
        /// the same delegate instance.
        /// </summary>
        private AppFunctionEvent m_AppFunctionEvent;
        private TALDANEX.Frame.Application m_Application;
        private IList<IAppFunction> m_AppFunctions = new List<IAppFunction>();
        /// <summary>
        /// 构造函数
        /// </summary>
        public AppFunCtrl()
        {
            this.m_AppFunctionEvent = new AppFunctionEvent(AppFunctionEvent);
        }
        /// <summary>
        /// 处理AppFunction执行过程，目的是把COM控件的回调函数转变为事件
        /// </summary>
        /// <param name="Sender"></param>
        /// <param name="Argument"></param>
        private void AppFunctionEvent(IAppFunction Sender, AppFunctionEventArgument Argument)
        {
            // With no subscriber, Argument.Result keeps whatever value it already had.
            if (OnFunctionCall != null)
            {
                Argument.Result = OnFunctionCall(Argument.Function, Argument.Parameters);
            }
        }
        /// <summary>
        /// 执行应用功能函数
        /// </summary>
        /// <param name="Func">执行函数</param>
        /// <param name="Params">执行参数</param>
        public void ExecuteFunction(string Func, string Params)
        {
            ExecuteApp(Func, Params);
        }
        /// <summary>
        /// 初始化控件
        /// </summary>
        /// <param name="Application">宿主程序</param>
        public void Init(object Application)
        {
            m_Application = (TALDANEX.Frame.Application)Application;
        }
        /// <summary>
        /// 执行应用
        /// </summary>
        private void ExecuteApp(string Func, string Params)
        {
            // The function list comes from the static extension registered for the AppFunCtrl
            // type, not from AppFunctions; a null lookup means nothing runs.
            IList<IAppFunction> list = (IList<IAppFunction>)AppExtension.CurrentExtension.GetStaticExtension(typeof(AppFunCtrl), typeof(IList<IAppFunction>));
            if (list == null)
                return;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i] == null)
                    continue;
                // Before Init, m_Application is null and every non-null function runs; afterwards
                // only functions with the same ExampleID run.
                if (m_Application != null)
                    if (list[i].ExampleID != m_Application.ExampleID)
                        continue;
                try
                {
                    // Passing this lets the function reach AppFunctionEvent and so the COM client;
                    // an exception from one function is discarded and the loop goes on to the
                    // next.
                    list[i].Execute(this, Func, Params);
                }
                catch (System.Exception)
                {
                }
            }
        }

        #region IAppFunctionCtrl 成员
        AppFunctionEvent IAppFunctionCtrl.AppFunctionEvent
        {
            get { return m_AppFunctionEvent; }
        }

        public IList<IAppFunction> AppFunctions
        {
            get { return m_AppFunctions; }
        }
        object IAppFunctionCtrl.Application
        {
            get { return m_Application; }
        }
        #endregion
    }
}
