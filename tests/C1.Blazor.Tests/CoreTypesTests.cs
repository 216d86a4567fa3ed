/*
 * Unit tests for the library types that need no rendering. They cover rectangle arithmetic, the
 * point-list converter and font cascading. They also check that border change hooks fire only on
 * real changes. Dependency property tests check defaults, callbacks and one-way and two-way
 * bindings. The rest cover property-path helpers, the default value converter, event-argument
 * deferrals, pointer details and the license key. Each test builds its own objects, and the small
 * nested classes at the end serve as owners, binding sources and hook recorders.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Threading.Tasks;
using C1.Blazor.Core;
using Microsoft.AspNetCore.Components.Web;
using Xunit;
using LicenseManager = C1.Blazor.Core.LicenseManager;

namespace C1.Blazor.Tests
{
    public class CoreTypesTests
    {
        [Fact]
        public void Rect_ContainsIntersectsUnitesAndInflates()
        {
            var rect = new C1Rect(0, 0, 10, 10);
            // Contains counts the right edge: x 10 is inside a rectangle from 0 to 10, and x 11 is
            // not.
            Assert.True(rect.Contains(new C1Point(10, 5)));
            Assert.False(rect.Contains(new C1Point(11, 5)));
            Assert.True(C1Rect.Empty.IsEmpty);
            Assert.False(rect.IsEmpty);

            // The argument spans x 5 to 25 and y -5 to 5. The overlap with 0 to 10 is x 5 to 10
            // and y 0 to 5, which gives (5, 0, 5, 5).
            rect.Intersect(new C1Rect(5, -5, 20, 10));
            Assert.Equal(new C1Rect(5, 0, 5, 5), rect);

            // Adding the point (20, 20) stretches the right and bottom edges: x 5 to 20 and y 0 to
            // 20.
            rect.Union(new C1Point(20, 20));
            Assert.Equal(new C1Rect(5, 0, 15, 20), rect);

            // Inflate grows every side by the given size. x becomes 4 to 21 and y becomes -2 to
            // 22, which gives width 17 and height 24.
            rect.Inflate(new C1Size(1, 2));
            Assert.Equal(new C1Rect(4, -2, 17, 24), rect);
            Assert.Equal((21d, 22d), (rect.Right, rect.Bottom));

            var bounds = C1Rect.Empty;
            // Uniting Empty with a point gives a zero-size rectangle at that point, not one
            // stretched to an origin. Adding (5, 5, 1, 1) then reaches x 6 and y 6, which gives
            // (2, 3, 4, 3).
            bounds.Union(new C1Point(2, 3));
            bounds.Union(new C1Rect(5, 5, 1, 1));
            Assert.Equal(new C1Rect(2, 3, 4, 3), bounds);
        }

        [Fact]
        public void PointArrayTypeConverter_ReadsPointListsAndSkipsBadPairs()
        {
            var converter = new C1PointArrayTypeConverter();
            Assert.True(converter.CanConvertFrom(typeof(string)));
            // The pair "x,1" fails to parse and is dropped while the others are kept, and decimals
            // such as 5.5 are read.
            var points = (C1Point[])converter.ConvertFrom("0,0 10,0 x,1 5.5,8");
            Assert.Equal(new[] { new C1Point(0, 0), new C1Point(10, 0), new C1Point(5.5, 8) }, points);
            // A null source converts to an empty array rather than null.
            Assert.Empty((C1Point[])converter.ConvertFrom(null, null, null));
        }

        [Fact]
        public void Font_CreateAndCascadeTakeTheFirstSetValue()
        {
            // The arguments are size, family and bold. Italic stays null, meaning not set.
            var font = C1Font.Create(12, null, true);
            Assert.Equal((12d, null, true, (bool?)null), (font.FontSize, font.FontFamily, font.IsBold, font.IsItalic));
            // An omitted size reads as NaN, which counts as not set.
            Assert.True(double.IsNaN(C1Font.Create(fontFamily: "Arial").FontSize));

            // Each field comes from the first font that sets it, and null fonts are skipped. The
            // size comes from the third font because the second has NaN, and the family comes from
            // the second font.
            var cascade = C1Font.Cascade(null, C1Font.Create(fontFamily: "Arial"), C1Font.Create(10, "Times"));
            Assert.Equal((10d, "Arial"), (cascade.FontSize, cascade.FontFamily));
            var bold = C1Font.Cascade(C1Font.Create(10), C1Font.Create(isBold: true, isItalic: true));
            Assert.Equal((true, true), (bold.IsBold, bold.IsItalic));
        }

        [Fact]
        public void Border_ChangesReachTheirHooksOnlyWhenValuesChange()
        {
            var border = new RecordingBorder();
            // Cleared so that only the assignments below are counted.
            border.Changes.Clear();

            border.BackgroundColor = C1Color.Red;
            // Parse("red") equals C1Color.Red, so this second assignment raises no hook.
            border.BackgroundColor = C1Color.Parse("red");
            // A thickness of 0 raises no hook, which means it matches the current padding. Only
            // the change to 2 is recorded.
            border.Padding = new C1Thickness(0);
            border.Padding = new C1Thickness(2);
            border.BorderThickness = new C1Thickness(1);
            border.BorderColor = C1Color.Blue;
            C1Border.BorderAlignmentProperty.SetValue(border, BorderAlignment.Center);
            // Setting the same alignment twice records it once, and the value is read back through
            // the property object.
            C1Border.BorderAlignmentProperty.SetValue(border, BorderAlignment.Center);

            Assert.Equal(new[] { "background", "padding", "thickness", "color", "alignment" }, border.Changes);
            Assert.Equal(BorderAlignment.Center, C1Border.BorderAlignmentProperty.GetValue(border));
        }

        [Fact]
        public void DependencyProperty_DefaultsCallbacksAndClearValue()
        {
            var changes = new List<string>();
            // The arguments are name, default value, then a callback run before the change and one
            // run after it. Each callback gets the old and new values.
            var number = DependencyPropertyEx.Register<Owner, int>("Number", 1,
                (o, oldValue, newValue) => changes.Add($"changing {oldValue}>{newValue}"),
                (o, oldValue, newValue) => changes.Add($"changed {oldValue}>{newValue}"));
            // Each owner gets its own copy of the default style, and the copies are equal.
            // Repeated reads on one owner return the same instance.
            var style = DependencyPropertyEx.Register<Owner, C1Style>("Style", new C1Style { Width = 5 });
            Owner a = new Owner(), b = new Owner();

            Assert.NotSame(style.GetValue(a), style.GetValue(b));
            Assert.Equal(style.GetValue(a), style.GetValue(b));
            Assert.Same(style.GetValue(a), style.GetValue(a));

            // Writing the default value 1 raises no callback, so the first recorded change is 1 to
            // 3.
            number.SetValue(a, 1);
            number.SetValue(a, 3);
            Assert.Equal((3, 1), (number.GetValue(a), number.GetValue(b)));
            // ClearValue brings back the default and reports it as the change 3 to 1. Owner b
            // never left its default.
            number.ClearValue(a);
            Assert.Equal(1, number.GetValue(a));
            Assert.Equal(new[] { "changing 1>3", "changed 1>3", "changing 3>1", "changed 3>1" }, changes);
        }

        [Fact]
        public void DependencyProperty_OneWayBindingFollowsTheSourceUntilRemoved()
        {
            var dp = DependencyPropertyEx.Register<Owner, object>("Name", null);
            var target = new Owner();
            var source = new Person { Name = "Ann" };

            // Person raises PropertyChanged for Name, so the target follows each new Name.
            target.SetBinding(dp, source, p => p.Name);
            Assert.Equal("Ann", dp.GetValue(target));
            source.Name = "Bob";
            Assert.Equal("Bob", dp.GetValue(target));

            var other = new Person { Name = "Eve" };
            // A second binding on the same property replaces the first, so later changes to source
            // no longer arrive.
            target.SetBinding(dp, other, p => p.Name);
            source.Name = "Dan";
            Assert.Equal("Eve", dp.GetValue(target));
            // A local value stops the bound source from writing, so Fay never arrives.
            dp.SetValue(target, "Local");
            other.Name = "Fay";
            Assert.Equal("Local", dp.GetValue(target));
            target.SetBinding(dp, source, p => p.Name);

            // Removing the binding resets the value to the null default, and later changes to the
            // source are ignored.
            target.RemoveBinding(dp, source, p => p.Name);
            Assert.Null(dp.GetValue(target));
            source.Name = "Cy";
            Assert.Null(dp.GetValue(target));
        }

        [Fact]
        public void DependencyProperty_TwoWayBindingWritesBackThroughAPathAndConverter()
        {
            var city = DependencyPropertyEx.Register<Owner, object>("City", null);
            var age = DependencyPropertyEx.Register<Owner, object>("Age", null);
            var target = new Owner();
            var source = new Person { Address = new Address { City = "Rome" }, Age = 30 };

            // TwoWay writes target changes back along the path Address.City. Address raises no
            // change events, so writing back does not depend on them.
            target.SetBinding(city, source, p => p.Address.City, mode: BindingMode.TwoWay);
            // The converter turns the string "42" into the nullable int Age, and an empty string
            // into null.
            target.SetBinding(age, source, p => p.Age, new DefaultValueConverter(), mode: BindingMode.TwoWay);
            Assert.Equal(("Rome", (object)30), (city.GetValue(target), age.GetValue(target)));

            city.SetValue(target, "Oslo");
            age.SetValue(target, "42");
            Assert.Equal(("Oslo", (int?)42), (source.Address.City, source.Age));
            age.SetValue(target, "");
            Assert.Null(source.Age);
        }

        [Fact]
        public void PropertyPaths_ReadWriteAndConvert()
        {
            var person = new Person { Name = "Ann", Age = 7, Address = new Address { City = "Rome" } };
            Expression<Func<Person, object>> path = p => p.Address.City;

            // The lambda is flattened to the dotted member names.
            Assert.Equal("Address.City", path.GetPropertyPath());
            Assert.Equal(typeof(string), ExpressionEx.GetPropertyPathExpression(Expression.Parameter(typeof(Person)), "Address.City").Type);
            Assert.Equal("Rome", person.GetPropertyValue<string>("Address.City"));
            // An empty path returns the object itself.
            Assert.Same(person, person.GetPropertyValue<object>(""));
            // With a converter, the int 7 is read back as the string "7".
            Assert.Equal("7", person.GetPropertyValue<string>("Age", new DefaultValueConverter(), null, null));
            // A null Address in the middle of the path yields null rather than an exception.
            Assert.Null(new Person().GetPropertyValue<string>("Address.City"));

            person.SetPropertyValue("Address.City", "Oslo");
            Assert.Equal("Oslo", person.Address.City);
        }

        [Fact]
        public void DefaultValueConverter_FormatsAndConvertsBack()
        {
            var converter = new DefaultValueConverter();
            // The parameter acts as a format string, so 3.5 with F2 gives "3.50".
            Assert.Equal("3.50", converter.Convert(3.5, typeof(string), "F2", null));
            Assert.Equal("", converter.Convert(null, typeof(string), null, null));
            Assert.Equal(12, converter.ConvertBack("12", typeof(int), null, null));
            // A nullable target is converted through its underlying type, and null or blank text
            // gives null.
            Assert.Equal(2.5, converter.ConvertBack("2.5", typeof(double?), null, null));
            Assert.Null(converter.ConvertBack(null, typeof(int?), null, null));
            Assert.Null(converter.ConvertBack(" ", typeof(int?), null, null));
            // Enums convert by name, while text that cannot be parsed as a number throws
            // FormatException.
            Assert.Equal(DayOfWeek.Friday, converter.ConvertBack("Friday", typeof(DayOfWeek), null, null));
            Assert.Throws<FormatException>(() => converter.ConvertBack("x", typeof(int), null, null));
        }

        [Fact]
        public async Task AsyncEventArgs_WaitsForEveryDeferral()
        {
            // With no deferrals taken, the wait finishes at once.
            await new AsyncEventArgs().WaitDeferralsAsync();

            var e = new AsyncEventArgs();
            var first = e.GetDeferral();
            var second = e.GetDeferral();
            var wait = e.WaitDeferralsAsync();
            first.Complete();
            // A second Complete on the same deferral does not count again, so the wait is still
            // pending until the other deferral completes.
            first.Complete();
            Assert.False(wait.IsCompleted);
            second.Complete();
            // The five-second limit makes a wait that never finishes fail the test instead of
            // hanging it.
            await wait.WaitAsync(TimeSpan.FromSeconds(5));
        }

        [Fact]
        public void InputEventArgs_ReadPointerTypeAndModifiers()
        {
            // The PointerType string picks the device type, and the modifier flags are copied
            // over. A plain MouseEventArgs, which has no pointer type, gives Mouse.
            var touch = new C1TappedEventArgs(new PointerEventArgs { PointerType = "touch", ShiftKey = true });
            var pen = new C1TappedEventArgs(new PointerEventArgs { PointerType = "pen", CtrlKey = true }, isRightTapped: true);
            var mouse = new C1TappedEventArgs(new MouseEventArgs());

            Assert.Equal((C1PointerDeviceType.Touch, true, false), (touch.PointerDeviceType, touch.IsShiftPressed, touch.IsCtrlPressed));
            Assert.Equal((C1PointerDeviceType.Pen, false, true, true), (pen.PointerDeviceType, pen.IsShiftPressed, pen.IsCtrlPressed, pen.IsRightTapped));
            Assert.Equal(C1PointerDeviceType.Mouse, mouse.PointerDeviceType);
        }

        [Fact]
        public void LicenseManager_KeepsTheKeyTheAppSets()
        {
            LicenseManager.Key = "app-key";
            Assert.Equal("app-key", LicenseManager.Key);
            // After null, the key reads back as a value that parses as a Guid.
            LicenseManager.Key = null;
            Assert.True(Guid.TryParse(LicenseManager.Key, out _));
        }

        /// <summary>
        /// Needs no members. As the tests above show, each registered property keeps its own value
        /// for each instance.
        /// </summary>
        private class Owner : IDependencyObject
        {
        }

        /// <summary>
        /// Adds the name of each change hook to Changes in the order the hooks run.
        /// </summary>
        private class RecordingBorder : C1Border
        {
            public List<string> Changes = new List<string>();

            internal override void OnBackgroundChanged() => Changes.Add("background");

            internal override void OnPaddingChanged() => Changes.Add("padding");

            internal override void OnBorderThicknessChanged() => Changes.Add("thickness");

            internal override void OnBorderColorChanged() => Changes.Add("color");

            internal override void OnBorderAlignmentChanged() => Changes.Add("alignment");
        }

        private class Address
        {
            public string City { get; set; }
        }

        /// <summary>
        /// Only Name raises PropertyChanged. Age and Address are plain properties.
        /// </summary>
        private class Person : INotifyPropertyChanged
        {
            private string _name;

            public event PropertyChangedEventHandler PropertyChanged;

            public string Name
            {
                get => _name;
                set
                {
                    _name = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Name)));
                }
            }

            public int? Age { get; set; }

            public Address Address { get; set; }
        }
    }
}
