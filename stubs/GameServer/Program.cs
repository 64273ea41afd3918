// Game server stand-in: the game server's plain stand-in, run as a program. Usage: GameServer [port]
using System;

public static class Program
{
    public static void Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : GameServer.DEFAULT_PORT;
        GameServer server = new GameServer(port);
        server.Start();
        Console.WriteLine("game server stand-in listening on 127.0.0.1:" + server.Port + ", Ctrl+C stops it");
        System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
    }
}
