/**
 * the game character
 */
public class FFEndlessRunner 	: FFEndlessRunnerBase<FFEndlessRunner>
{
}
