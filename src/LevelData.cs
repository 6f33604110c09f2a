public class LevelData {

	public string Name;
}
