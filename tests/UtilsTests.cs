/*
 * Checks small helpers from the library's networking, text, threading and annotation namespaces.
 * Each test builds its own objects and shares no state with the others. The dictionary test writes
 * to the inner dictionary after wrapping it, to show that the wrapper reads through to it. It also
 * checks that every way of changing the wrapper throws. The annotation test fixes which flags each
 * attribute constructor leaves at Default.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading;
using ObreVik.Net;
using ObreVik.Text;
using ObreVik.Threading;
using Xunit;

namespace ObreVik.Tests
{
	public class UtilsTests
	{
		[Fact]
		public void GetUserName_AnswersTheAccountName()
		{
			Assert.Equal(Environment.UserName, NetworkingUtils.GetUserName());
		}

		[Fact]
		public void CreateRegex_MatchesWithACompiledRegex()
		{
			Regex _Regex = RegexUtils.CreateRegex("^a+b$");
			Assert.Matches(_Regex, "aaab");
			Assert.DoesNotMatch(_Regex, "ba");
			// Options must equal exactly Compiled, so the helper adds no other flag.
			Assert.Equal(RegexOptions.Compiled, _Regex.Options);
		}

		[Fact]
		public void CloseMutex_ClosesTheHandleAndThrowsOnNull()
		{
			Mutex _Mutex = new Mutex();
			MutexUtils.CloseMutex(_Mutex);
			// Waiting on a closed Mutex throws ObjectDisposedException, which is how the test
			// shows the handle was closed.
			Assert.Throws<ObjectDisposedException>(() => _Mutex.WaitOne(0));
			// Null is not checked first, so passing it surfaces as NullReferenceException.
			Assert.Throws<NullReferenceException>(() => MutexUtils.CloseMutex(null));
		}

		[Fact]
		public void ReadOnlyDictionary_ReadsThroughAndRefusesChanges()
		{
			Dictionary<string, int> _Inner = new Dictionary<string, int> { { "a", 1 } };
			ReadOnlyDictionary<string, int> _Dictionary = new ReadOnlyDictionary<string, int>(_Inner);
			int _Value;
			Assert.Equal(1, _Dictionary["a"]);
			Assert.True(_Dictionary.TryGetValue("a", out _Value));
			Assert.False(_Dictionary.ContainsKey("b"));
			Assert.True(_Dictionary.IsReadOnly);

			// The write goes to the inner dictionary, so the later counts and contents show the
			// wrapper reads it live.
			_Inner["b"] = 2;
			Assert.Equal(2, _Dictionary.Count);
			Assert.Equal(new[] { "a", "b" }, _Dictionary.Keys);
			Assert.Equal(new[] { 1, 2 }, _Dictionary.Values);
			KeyValuePair<string, int>[] _Copy = new KeyValuePair<string, int>[2];
			_Dictionary.CopyTo(_Copy, 0);
			// Assert.Equal compares both sides as sequences of pairs, so the copy must hold both
			// pairs in the inner dictionary's order.
			Assert.Equal(_Inner, _Copy);
			Assert.Equal(_Inner, _Dictionary);

			KeyValuePair<string, int> _Pair = new KeyValuePair<string, int>("a", 1);
			// Each mutator, by key and by pair, must throw NotSupportedException, even where the
			// inner dictionary would allow the change.
			Assert.Throws<NotSupportedException>(() => _Dictionary.Add("c", 3));
			Assert.Throws<NotSupportedException>(() => _Dictionary.Add(_Pair));
			Assert.Throws<NotSupportedException>(() => _Dictionary["a"] = 3);
			Assert.Throws<NotSupportedException>(() => _Dictionary.Remove("a"));
			Assert.Throws<NotSupportedException>(() => _Dictionary.Remove(_Pair));
			Assert.Throws<NotSupportedException>(() => _Dictionary.Clear());
			Assert.Throws<ArgumentNullException>(() => new ReadOnlyDictionary<string, int>(null));
		}

		[Fact]
		public void Annotations_FallBackToDefaultFlagsAndMarkPublicAPI()
		{
			UsedImplicitlyAttribute _Kind = new UsedImplicitlyAttribute(ImplicitUseKindFlags.Assign);
			UsedImplicitlyAttribute _Target = new UsedImplicitlyAttribute(ImplicitUseTargetFlags.Members);
			// A constructor that sets one kind of flag leaves the other at Default, as the
			// parameterless constructor does for both.
			Assert.Equal(ImplicitUseKindFlags.Default, new UsedImplicitlyAttribute().UseKindFlags);
			Assert.Equal(ImplicitUseTargetFlags.Default, new UsedImplicitlyAttribute().TargetFlags);
			Assert.Equal(ImplicitUseTargetFlags.Default, _Kind.TargetFlags);
			Assert.Equal(ImplicitUseKindFlags.Default, _Target.UseKindFlags);
			// Passing false for inherit checks that MeansImplicitUse is applied directly to
			// PublicAPIAttribute.
			Assert.True(typeof(PublicAPIAttribute).IsDefined(typeof(MeansImplicitUseAttribute), false));
		}
	}
}
