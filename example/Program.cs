using System;

/// <summary>
/// Opens the menu named on the command line, then runs the commands read from standard input, a
/// line each: a method of the menu with its argument, wait seconds, set Class.field value, or show.
/// </summary>
public static class Program {
	
	public static void Main(string[] args)
	{
		MenuBuilder builder = new MenuBuilder();
		builder.Open(args[0], args.Length > 1 ? args[1] : null);
		string line;
		while((line = Console.ReadLine()) != null)
		{
			try
			{
				if(line.Trim() != "")
				{
					Console.Write(builder.Do(line));
				}
			}
			catch(Exception e)
			{
				Console.WriteLine(e.GetType().Name + ": " + e.Message);
			}
		}
	}
}
