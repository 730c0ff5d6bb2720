/*
 * Starts the desktop app: hooks assembly resolution, builds a shared application context, then
 * gates the main window behind password dialogs. The static Context is read both by Main and by
 * the nested resolver, which hands every failed assembly load to AssemblyProvider with that
 * context.
 */
using desk.LicensingSystem.Core.Contracts;
using desk.LicensingSystem.Core.Provider;
using desk.LicensingSystem.Core;
using desk.LicensingSystem.Manager.UI;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MainView;
using ApplicationContext = desk.LicensingSystem.Core.ApplicationContext;

namespace Launcher
{
    static class Bootstrap
    {
        public static ApplicationContext Context;

        /// <summary>
        /// A static constructor runs before Main's body, so the resolve handler is registered
        /// before any type from another assembly is needed.
        /// </summary>
        static Bootstrap()
        {
            //创建解析程序集委托对象
            AppDomain.CurrentDomain.AssemblyResolve += AssemblyResolver.Instance.ResolveAssembly;
        }


        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // 初始化上下文
            // 故意不传递任何组件
            Context = new ApplicationContext((List<ILogger>)null);

            Context.Log.Info("Main()");
            Context.Log.Debug("-----------------------------------");
            Context.Log.Debug("PID = " + System.Diagnostics.Process.GetCurrentProcess().Id.ToString());

            // 如果没有密码
            // 提示设置密码
            // 确认后显示主窗口
            // 什么都不做，直接退出
            // 如果有密码
            // 显示登录窗口
            // 否则不显示主窗口，直接退出
            if (string.IsNullOrWhiteSpace(new SettingsProvider(Context).PasswordHash))
            {
                // A missing or whitespace-only hash means no password exists yet, so the user must
                // set one first.
                Application.Run(new ChangePasswordDialog(true));
            }
            else
            {
                Application.Run(new PasswordDialog());
            }

            // Runs after the dialog's message loop ends; the main form opens only if
            // Context.PasswordValid is then true.
            if (Context.PasswordValid) Application.Run(new MainForm());

            Context.Log.Info("Main() End");
        }
        [Serializable]
        private sealed class AssemblyResolver
        {
            public static readonly AssemblyResolver Instance;

            static AssemblyResolver()
            {
                Instance = new AssemblyResolver();
            }

            internal System.Reflection.Assembly ResolveAssembly(Object s, ResolveEventArgs e)
            {
                return AssemblyProvider.AssemblyResolve(Context, e);
            }
        }
    }
}
