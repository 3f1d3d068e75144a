namespace GoogleMobileAds.Api {
  // The gender for demographic information.
  public enum Gender {
    /// <summary>
    /// Unknown is first, so it is the default value 0.
    /// </summary>
    Unknown,
    Male,
    Female
  }
}
