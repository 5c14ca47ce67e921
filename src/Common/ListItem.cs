namespace ProcessManager2.Common{
	public class ListItem<TItem>
	{
		/// <summary>
		/// The name to display
		/// </summary>
		public readonly string Text;

		/// <summary>
		/// The value
		/// </summary>
		public readonly TItem Value;

		public ListItem(string text, TItem value)
		{
			Ensure.NotMissing("text", text);
			Ensure.NotMissing("value", value);
			Text = text;
			Value = value;
		}

		public override string ToString()
		{
			return Text;
		}
	}
}
