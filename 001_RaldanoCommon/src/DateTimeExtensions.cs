using System;

public static class DateTimeExtensions {	
	//Used to get the start day of week (Sunday or Monday)
	public static DateTime StartOfWeek (this DateTime dt, DayOfWeek startOfWeek) 
	{
		var today = dt.Date;
		// Adding 7 keeps the difference non-negative. Example: a Sunday with a Monday start gives
		// (7 - 1) % 7 = 6 days back.
		int diff = (7 + (today.DayOfWeek - startOfWeek)) % 7;
    	return today.AddDays(-diff) ;
	}
}
