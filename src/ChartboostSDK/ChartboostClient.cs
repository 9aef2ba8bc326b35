namespace ChartboostSDK
{
	/// <summary>
	/// Values are implicit, from UriInvalid at 0 to Internal at 3.
	/// </summary>
	public enum CBClickError
	{
	    /// Indicates that the URI is invalid
	    UriInvalid,

	    /// Indicates that the URI is unrecognized by Chartboost ad experience code
	    UriUnrecognized,

	    /// Indicates that the age gate failed in automatic mode and the Chartboost ad experience code could not raise the underage window
	    AgeGateFailure,

	    /// Indicates that an unknown SDK error has occurred from within Chartboost ad experience code
	    Internal
	}


	/// <summary>
	/// Starts at 1, so CURRENT_AREA through OTHER_NONSEQUENTIAL are 2 to 5, and 0 names no member.
	/// </summary>
	public enum CBLevelType
	{
		/// The highest level reached.
		HIGHEST_LEVEL_REACHED = 1,
		
		/// The level that the user is currently on.
		CURRENT_AREA,
		
		/// The user's character level.
		CHARACTER_LEVEL,
		
		/// A sequential type that is not listed.
		OTHER_SEQUENTIAL,
		
		/// A non sequential type that is not listed.
		OTHER_NONSEQUENTIAL
	}


	/// <summary>
	/// Values are implicit: Ignore is 0, RespectButtons 1, Respect 2.
	/// </summary>
	public enum CBStatusBarBehavior : int
	{
	    // Ignores the status bar entirely
	    Ignore,
	    
	    // Hides the status bar only if the phone is set to show buttons in the status bar (see "Settings" > "General" > "Usage" > "Status Bar" > "Show Buttons" in iOS)
	    RespectButtons,
	    
	    // Hides the status bar no matter what
	    Respect
	}
}
