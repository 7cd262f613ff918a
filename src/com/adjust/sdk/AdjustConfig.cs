/*
 * Defines seven numbered log levels from Verbose to Suppress and two environments, Sandbox and
 * Production.
 */
namespace com.adjust.sdk {
	public enum AdjustLogLevel {
		Verbose = 1,
		Debug = 2,
		Info = 3,
		Warn = 4,
		Error = 5,
		Assert = 6,
		Suppress = 7,
	}

    public enum AdjustEnvironment {
        Sandbox,
        Production
    }
}
