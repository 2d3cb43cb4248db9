/*
 * Checks the formula evaluator that turns a raw reading x into a value. It covers arithmetic,
 * formulas it must refuse, and the formulas ExpressionBuilder produces under the invariant and
 * German cultures.
 */
using System;
using System.Globalization;
using System.Threading;
using Xunit;

namespace MelteVel.Tests
{
    public class ExpressionTests
    {
        [Fact]
        public void EvaluatesFormulasAndLeavesXWithoutOne()
        {
            // (12000 - 4000) * 0.00625 + 5 = 50 + 5 = 55; the third argument compares to 9 decimal
            // places.
            Assert.Equal(55, Expression.Evaluate("(x - 4000) * 0.00625 + 5", 12000), 9);
            Assert.Equal(0, Expression.Evaluate("x * -0.005 + 100", 20000), 9);
            // Unary minus and precedence: -(3 - 2) * 2 - 6 / 3 * 1 = -2 - 2 = -4.
            Assert.Equal(-4, Expression.Evaluate("-(x - 2) * 2 - 6 / 3 * 1", 3), 9);
            // A null or empty formula returns x unchanged.
            Assert.Equal(7, Expression.Evaluate(null, 7));
            Assert.Equal(7, Expression.Evaluate("", 7));
        }

        [Theory]
        [InlineData("x * * 2")]
        [InlineData("(x + 1")]
        [InlineData("2 x")]
        [InlineData("y + 1")]
        public void RejectsFormulaItCannotRead(string formula)
        {
            Expression e = new Expression();
            e.strFunction = formula;
            // ThrowsAny also accepts subclasses; the cases are a doubled operator, an unclosed
            // parenthesis, a number followed by x, and an unknown variable.
            Assert.ThrowsAny<FormatException>(() => e.BuildFunctionTree());
        }

        [Theory]
        [InlineData("")]
        [InlineData("de-DE")]
        public void BuilderFormulasGiveScaledValues(string culture)
        {
            CultureInfo saved = Thread.CurrentThread.CurrentCulture;
            // "" selects the invariant culture, while de-DE writes decimals with a comma, so the
            // builder's text and the evaluator must agree under either culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
            try
            {
                ExpressionBuilder mA = new ExpressionBuilder(BrasaTecAnalogRangeType.i4_20mA_124, 5, 105);
                Assert.Equal(55, Expression.Evaluate(mA.Expression, 12000), 9);
                ExpressionBuilder falling = new ExpressionBuilder(BrasaTecAnalogRangeType.i20mV, 100, 0);
                Assert.Equal(25, Expression.Evaluate(falling.Expression, 15000), 9);
                ExpressionBuilder small = new ExpressionBuilder(BrasaTecAnalogRangeType.i2_56V, 0, 1);
                Assert.Equal(0.5, Expression.Evaluate(small.Expression, 12800), 9);
            }
            finally
            {
                // Restored in finally so a failed assertion cannot leave German number formatting
                // in place for later tests.
                Thread.CurrentThread.CurrentCulture = saved;
            }
        }
    }
}
