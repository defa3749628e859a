// starts the game: each line of standard input is one frame, and each printed line is what the
// screen shows after it
Scene scene = new Scene();
string line;
while ((line = System.Console.ReadLine()) != null)
{
    System.Console.WriteLine(scene.Frame(line));
}
