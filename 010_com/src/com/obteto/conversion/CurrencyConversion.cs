/*
 * Currency conversion API covering providers, currency pairs, spot and forward rate series, and
 * curve conversion. registerProvider and setDefaultProvider store nothing. Every lookup, including
 * getProviders, getCurrencies, getBases and getAllCurrencies, returns null. Callers must handle
 * null results even right after registering a provider.
 */
using com.obteto.conversion;
using java.lang;
using java.util;
using org.joda.time;
using System;

namespace com.obteto.conversion
{
    public class CurrencyConversion
    {
        public CurrencyConversion()
        {}
        public CurrencyPair getCurrency(java.lang.String code)
        {
            return null;
        }
        public void setDefaultProvider(java.lang.String provider)
        {}
        public java.lang.String getDefaultProvider()
        {
            return null;
        }
        public java.util.List getCurrencies(java.lang.String provider)
        {
            return null;
        }
        /// <summary>
        /// The provider is not kept, so a later getProviders or getCurrencies call for its name
        /// still returns null.
        /// </summary>
        public void registerProvider(CurrencyProvider provider)
        {}
        public java.util.List getProviders()
        {
            return null;
        }
        public java.util.List getAllCurrencies()
        {
            return null;
        }
        /// <summary>
        /// Returns null for any pair and date, not a SimpleTimeSeries.
        /// </summary>
        public com.obteto.bean.SimpleTimeSeries getForwardRate(CurrencyPair pair, org.joda.time.LocalDate date)
        {
            return null;
        }
        public com.obteto.bean.SimpleTimeSeries getSpotRate(CurrencyPair pair)
        {
            return null;
        }
        /// <summary>
        /// The dates and values arrays are not read and no array is built. For example, five dates
        /// with five values still yield null rather than five converted values, whatever options
        /// are given.
        /// </summary>
        public double[] convertCurve(java.lang.String fromCurrency, java.lang.String toCurrency, java.lang.String provider, org.joda.time.LocalDate curveDate, org.joda.time.LocalDate[] dates, double[] values, CurrencyConversionOptions options)
        {
            return null;
        }
        public java.util.List getBases(java.lang.String provider)
        {
            return null;
        }
    }
}
