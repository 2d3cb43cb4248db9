using System;
using System.Globalization;

namespace MelteVel
{
    /// <summary>
    /// A trend's formula in x, such as "(x - 4000) * 0.00625 + 5". BuildFunctionTree reads
    /// strFunction once and Result evaluates it for X. It knows + - * /, unary minus,
    /// parentheses, x and numbers written in the current culture, as ExpressionBuilder writes
    /// them with double.ToString.
    /// </summary>
    public class Expression
    {
        private string _function;
        public string strFunction
        {
            get { return _function; }
            set { _function = value; }
        }

        private double _x;
        public double X
        {
            get { return _x; }
            set { _x = value; }
        }

        private Func<double, double> _tree;
        private int _pos;

        /// <summary>
        /// Applies the formula to x; an empty or null formula leaves x as it is.
        /// </summary>
        public static double Evaluate(string expression, double x)
        {
            if (string.IsNullOrEmpty(expression))
            {
                return x;
            }
            Expression e = new Expression();
            e.strFunction = expression;
            e.BuildFunctionTree();
            e.X = x;
            return e.Result();
        }

        /// <summary>
        /// Reads strFunction; throws a FormatException on a formula it cannot read.
        /// </summary>
        public void BuildFunctionTree()
        {
            _pos = 0;
            Func<double, double> tree = ParseSum();
            if (Peek() != '\0')
            {
                throw new FormatException("Unexpected '" + _function[_pos] + "' in " + _function);
            }
            _tree = tree;
        }

        public double Result()
        {
            return _tree(_x);
        }

        // sum := product (('+' | '-') product)*
        private Func<double, double> ParseSum()
        {
            Func<double, double> left = ParseProduct();
            while (Peek() == '+' || Peek() == '-')
            {
                char op = _function[_pos++];
                Func<double, double> l = left;
                Func<double, double> r = ParseProduct();
                if (op == '+')
                    left = v => l(v) + r(v);
                else
                    left = v => l(v) - r(v);
            }
            return left;
        }

        // product := unary (('*' | '/') unary)*
        private Func<double, double> ParseProduct()
        {
            Func<double, double> left = ParseUnary();
            while (Peek() == '*' || Peek() == '/')
            {
                char op = _function[_pos++];
                Func<double, double> l = left;
                Func<double, double> r = ParseUnary();
                if (op == '*')
                    left = v => l(v) * r(v);
                else
                    left = v => l(v) / r(v);
            }
            return left;
        }

        // unary := '-' unary | primary
        private Func<double, double> ParseUnary()
        {
            if (Peek() == '-')
            {
                _pos++;
                Func<double, double> f = ParseUnary();
                return v => -f(v);
            }
            return ParsePrimary();
        }

        // primary := '(' sum ')' | 'x' | number
        private Func<double, double> ParsePrimary()
        {
            char c = Peek();
            if (c == '(')
            {
                _pos++;
                Func<double, double> f = ParseSum();
                if (Peek() != ')')
                {
                    throw new FormatException("Missing ')' in " + _function);
                }
                _pos++;
                return f;
            }
            if (c == 'x' || c == 'X')
            {
                _pos++;
                return v => v;
            }
            int start = _pos;
            string sep = NumberFormatInfo.CurrentInfo.NumberDecimalSeparator;
            while (_pos < _function.Length)
            {
                if (char.IsDigit(_function[_pos]))
                {
                    _pos++;
                }
                else if (string.CompareOrdinal(_function, _pos, sep, 0, sep.Length) == 0)
                {
                    _pos += sep.Length;
                }
                else if ((_function[_pos] == 'E' || _function[_pos] == 'e') && _pos > start)
                {
                    // An exponent as double.ToString writes it, e.g. 3.90625E-05.
                    _pos++;
                    if (_pos < _function.Length && (_function[_pos] == '+' || _function[_pos] == '-'))
                        _pos++;
                }
                else
                {
                    break;
                }
            }
            if (_pos == start)
            {
                throw new FormatException("Number, x or '(' expected at " + (start + 1) + " in " + _function);
            }
            double n = double.Parse(_function.Substring(start, _pos - start), NumberStyles.Float, CultureInfo.CurrentCulture);
            return v => n;
        }

        /// <summary>
        /// Skips blanks and returns the next character, or '\0' at the end.
        /// </summary>
        private char Peek()
        {
            while (_pos < _function.Length && char.IsWhiteSpace(_function[_pos]))
            {
                _pos++;
            }
            return _pos < _function.Length ? _function[_pos] : '\0';
        }
    }
}
