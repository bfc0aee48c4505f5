namespace AutoUpdater
{
    public static class ConversionExtensions
    {
        public enum Unit
        {
            Default = 0,
            Standard = 1,
            Kilo = 2,
            Mega = 3,
            Giga = 4
        }

        /// <summary>
        /// Kilo, Mega and Giga map to decimal powers of ten. Other members fall through to their
        /// own numeric value, so Default (0) means "no scaling" and Standard divides by 1.
        /// </summary>
        private static int Divisor(Unit unit)
        {
            switch (unit)
            {
                case Unit.Kilo: return 1000;
                case Unit.Mega: return 1000000;
                case Unit.Giga: return 1000000000;
                default: return (int)unit;
            }
        }

        /// <summary>
        /// A zero divisor returns the value unchanged, which avoids division by zero for Default.
        /// Every overload divides as floating point and keeps the fraction: 2500 with Kilo gives 2.5.
        /// </summary>
        public static float ToUnit(this int value, Unit unit) => Divisor(unit) == 0 ? value : value / (float)Divisor(unit);
        public static float ToUnit(this uint value, Unit unit) => Divisor(unit) == 0 ? value : value / (float)Divisor(unit);
        public static float ToUnit(this float value, Unit unit) => Divisor(unit) == 0 ? value : value / Divisor(unit);
        public static float ToUnit(this long value, Unit unit) => Divisor(unit) == 0 ? value : value / (float)Divisor(unit);
    }
}
