/*
 * Checks whether all four corners of a CornerRadius are equal within a tolerance by comparing
 * every pair of corners.
 */
using System;
using System.Windows;

namespace DortaVo.Extensions
{
    public static class CornerRadiusExtension
    {
        public static bool AllSame(this CornerRadius cornerRadius, double precision = 0.01)
        {
            // The test is strict: with precision 0.01, corners of 4 and 4.005 count as equal, but
            // 4 and 4.02 do not.
            return Math.Abs(cornerRadius.TopLeft - cornerRadius.BottomRight) < precision
                && Math.Abs(cornerRadius.TopLeft - cornerRadius.TopRight) < precision
                && Math.Abs(cornerRadius.TopLeft - cornerRadius.BottomLeft) < precision
                && Math.Abs(cornerRadius.TopRight - cornerRadius.BottomLeft) < precision
                && Math.Abs(cornerRadius.TopRight - cornerRadius.BottomRight) < precision
                && Math.Abs(cornerRadius.BottomLeft - cornerRadius.BottomRight) < precision;
        }
    }
}
