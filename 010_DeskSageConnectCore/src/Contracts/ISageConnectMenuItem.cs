/*
 * Menu entry a plugin contributes: id, the region and provider it belongs to, name variants tied
 * to region, provider and alphabetical order, and bitmap and SVG images.
 */
using System;
using System.Drawing;
using DevExpress.Utils.Svg;

namespace Desk.SageConnect.Core.Contracts
{
    public interface ISageConnectMenuItem
    {
        Guid Id { get; }
        string Region { get; }
        string Provider { get; }
        string Name { get; }
        string NameInRegion { get; }
        string NameInProvider { get; }
        string NameAlphabetical { get; }

        Image Image { get; }
        SvgImage SVGImage { get; }
    }
}
