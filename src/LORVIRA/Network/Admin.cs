/*
 * Maps slash-prefixed command words to handler objects and runs them. TryExec finds the first
 * /word in the input, looks it up in the shared table and passes the rest of the line to the
 * matching handler. TryCheck only resolves the handler and does not execute it. The ban and unban
 * handlers read and change the player lists held by SocialUI and Ban.
 */
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Linq;
using System;

namespace LORVIRA.Network
{
  public static class Admin
  {
    public interface ICommand
    {
      string Execute(string args);
      IEnumerable<string> GetSuggestions();
    }

    private delegate string CommandHandler(string args);

    /// <summary>
    /// Keys are the full matched token including the slash. /h and /help map to separate
    /// HelpCommand instances. Lookup is case-sensitive because the default string comparer is used.
    /// </summary>
    private static readonly Dictionary<string, ICommand> dict = new Dictionary<string, ICommand>()
    {
      { "/h", new HelpCommand() },
      { "/help", new HelpCommand() },
      { "/ban", new BanCommand() },
      { "/unban", new UnbanCommand() }
    };

    public static bool TryExec(string command, out string result)
    {
      // When no command matches, result stays equal to the input, so a caller can pass an
      // unrecognised line through unchanged.
      result = command;
      var m = Regex.Match(command, "/\\w+");
      if (!m.Success || !dict.TryGetValue(m.Value, out var value))
        return false;

      // Arguments start one character after the token, which skips the separator. For example
      // "/ban Bob" gives a 4-character token and args "Bob", while a bare "/ban" gives an empty
      // string.
      var args = m.Length < command.Length ? command.Substring(m.Length + 1) : string.Empty;
      result = value.Execute(args);
      return true;
    }

    public static bool TryCheck(string str, out ICommand cmd)
    {
      cmd = null;
      var m = Regex.Match(str, "/\\w+");
      return m.Success && dict.TryGetValue(m.Value, out cmd);
    }

    private class HelpCommand : ICommand
    {
      public string Execute(string args)
      {
        return "Commands:\n/h\tShow this help information\n/ban\tBan a player with nickname\n/unban\tUnban a previous banned player\n";
      }
      public IEnumerable<string> GetSuggestions() => Enumerable.Empty<string>();
    }

    private class BanCommand : ICommand
    {
      public string Execute(string args)
      {
        // Only a name present in SocialUI.Players can be banned, and the name must match exactly.
        if (SocialUI.Players.Contains(args))
        {
          Ban.BanPlayer(args, true);
          return $"banned '{args}'";
        }
        return $"failed to ban '{args}'";
      }

      /// <summary>
      /// Suggests players currently listed who are not yet in Ban.Players.
      /// </summary>
      public IEnumerable<string> GetSuggestions() => SocialUI.Players.Except(Ban.Players);
    }

    private class UnbanCommand : ICommand
    {
      public string Execute(string args)
      {
        if (Ban.IsPlayerBannnd(args))
        {
          Ban.BanPlayer(args, false);
          return $"unbanned '{args}'";
        }
        return $"failed to unban '{args}'";
      }

      public IEnumerable<string> GetSuggestions() => Ban.Players;
    }
  }
}
