public class StickmanVariant { }
