using AutoUpdater;
using Xunit;
using static AutoUpdater.ConversionExtensions;

namespace Tests
{
    public class ConversionTests
    {
        [Fact]
        public void ToUnit_keeps_the_fraction_and_Default_leaves_the_value()
        {
            Assert.Equal(new[] { 2.5f, 2.5f, 2.5f, 2.5f }, new[] { 2500.ToUnit(Unit.Kilo), 2500u.ToUnit(Unit.Kilo), 2500f.ToUnit(Unit.Kilo), 2500L.ToUnit(Unit.Kilo) });
            Assert.Equal(new[] { 2500f, 2500f, 2500f, 2500f }, new[] { 2500.ToUnit(Unit.Default), 2500u.ToUnit(Unit.Default), 2500f.ToUnit(Unit.Default), 2500L.ToUnit(Unit.Default) });
        }
    }
}
