namespace AddinExpress { internal static class Placeholder { static System.Windows.Forms.Form f; } }
