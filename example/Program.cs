// Starts the store scene on a saved file (PlayerPrefs.txt unless another is named) and reads
// commands from standard input, one a line: click NAME, slide sensitivity|smooth|ai VALUE,
// type TEXT, show.
using System;

StoreScene scene = StoreScene.Build(args.Length > 0 ? args[0] : "PlayerPrefs.txt");
string line;
while ((line = Console.ReadLine()) != null)
{
    if (Console.IsInputRedirected)
        Console.WriteLine("> " + line);
    scene.Run(line);
}
