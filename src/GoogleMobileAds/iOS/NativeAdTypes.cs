using System;

namespace GoogleMobileAds.iOS
{
    /// <summary>
    /// Flags indicating what type of native ad the formats preference includes.
    /// See <see cref="GADAdLoader"/>.
    /// </summary>
  public struct NativeAdTypes
  {
    /// <summary>
    /// Independent flags, so several formats may be requested together.
    /// </summary>
    public bool CustomTemplateAd;
    public bool AppInstallAd;
    public bool ContentAd;
  }
}
