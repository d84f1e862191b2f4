/*
 * Connection string and service address from environment variables; null when unset, and tests
 * overwrite them.
 */
using System;

namespace maliat
{
    public static class setting
    {
        public static string cnn = Environment.GetEnvironmentVariable("MALIAT_CNN");

        public static string url = Environment.GetEnvironmentVariable("MALIAT_URL");
    }
}
