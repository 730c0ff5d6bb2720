/*
 * Contract for global settings pages. The plugin supplies its id, name and images and creates its
 * control. That control receives framework and log through Init, loads and saves its data, and may
 * cancel closing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using DevExpress.Utils.Svg;

namespace Desk.SageConnect.Core.Contracts
{
	public interface ISageConnectGlobalSettingsPlugin
	{
		Guid Id { get; }
		string Name { get; }

		SvgImage Image { get; }
		Image Icon { get; }

		ISageConnectGlobalSettingsPluginControl CreateControl();
	}
	
	public interface ISageConnectGlobalSettingsPluginControl
	{
		void Init(IFramework framework, ILogProvider log);

		void LoadData();

		void BeforeClose(CancelEventArgs e);

		void SaveData();
	}
}
