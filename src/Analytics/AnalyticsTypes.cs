/*
 * Three analytics enums: event record outcomes, logging levels, and user gender; for the last two,
 * the default value is None.
 */
using UnityEngine;

namespace Analytics {
	public enum EventRecordStatus {
		Failed,
		Recorded,
		UniqueCountExceeded,
		ParamsCountExceeded,
		LogCountExceeded,
		LoggingDelayed
	}

	public enum LogLevel {
		None,
		CriticalOnly,
		Debug,
		All
	}

	public enum UserGender {
		None,
		Male,
		Female
	}
}
