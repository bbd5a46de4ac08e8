namespace Android.ConceptofIslam.App
{
    /// <summary>
    /// One row of the main list: a topic, a bonus subject or a Quran lesson. Category picks the
    /// row layout and the screen a tap opens.
    /// </summary>
    public class DataItem
    {
        public string Category { get; set; }
        public string ImageUrl { get; set; }
        public int Image { get; set; }
        public string Title { get; set; }
        public string Subtitle { get; set; }
        public string VideoLink { get; set; }
        public string ArticleUrl { get; set; }
        public string PlaylistId { get; set; }
    }
}
