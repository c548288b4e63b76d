using System;

namespace AdColony {
	/// <summary>
	/// Implicit values 0–2 follow this order. Reordering changes what is passed on.
	/// </summary>
	public enum AdOrientationType {
		AdColonyOrientationPortrait ,      //< Portrait orientation type
		AdColonyOrientationLandscape ,     //< Landscape orientation type
		AdColonyOrientationAll    //< Can be both portrait and landscape
	};

	// See AdColonyMetadata.SetUserMetadata for details about each type.
	public enum AdMetadataGenderType {
		/// <summary>
		/// Unknown is 0 in each metadata enum, so an unset field reads as Unknown.
		/// </summary>
		Unknown,
		Male,
		Female
	};

	// See AdColonyMetadata.SetUserMetadata for details about each type.
	public enum AdMetadataMaritalStatusType {
		Unknown,
		Single,
		Married
	};

	// See AdColonyMetadata.SetUserMetadata for details about each type.
	public enum AdMetadataEducationLevelType {
		Unknown,
		GradeSchool,
		SomeHighSchool,
		HighSchool,
		SomeCollege,
		AssociateDegree,
		BachelorDegree,
		GraduateDegree
	};
	/// <summary>
	/// Implicit values 0–2: Interstitial, Banner, Native.
	/// </summary>
	public enum AdZoneType {
		AdColonyZoneTypeInterstitial,     //< An interstitial zone
		AdColonyZoneTypeBanner,           //< A banner zone
		AdColonyZoneTypeNative            //< A native zone
	};
	/// <summary>
	/// EndCard is 0 and Overlay is 1. Keep this order.
	/// </summary>
	public enum AdsIAPEngagementType {
		AdColonyIAPEngagementEndCard,     //< The engagement event occured on the ad end card
		AdColonyIAPEngagementOverlay      //< The engagement event occured while the ad was playing
	};

}
