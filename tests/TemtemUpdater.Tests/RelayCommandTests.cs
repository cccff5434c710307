/*
 * Tests RelayCommand and its generic form: running the action, reporting CanExecute through a
 * predicate, raising CanExecuteChanged, and turning a command parameter into the action's type.
 */
using DortaVo.UI.MVVM;
using Xunit;

namespace TemtemUpdater.Tests
{
    public class RelayCommandTests
    {
        [Fact]
        public void RelayCommand_RunsItsActionAndTellsWhenItCan()
        {
            var runs = 0;
            var allowed = false;
            var changes = 0;
            var command = new RelayCommand(() => runs++, () => allowed);
            command.CanExecuteChanged += (s, e) => changes++;

            Assert.False(command.CanExecute(null));
            allowed = true;
            Assert.True(command.CanExecute(null));
            Assert.True(command.CanExecute(null));
            command.Execute(null);

            Assert.Equal(1, runs);
            // Across the false, true, true results and the one Execute, the change event is
            // expected to fire exactly once.
            Assert.Equal(1, changes);
        }

        [Fact]
        public void RelayCommandOfT_NullAndConversion()
        {
            string received = "unset";
            var text = new RelayCommand<string>(s => received = s);
            Assert.True(text.CanExecute(null));
            text.Execute(null);
            Assert.Null(received);

            var number = 0;
            // With allowConversion the string "12" is converted to int; setting ConvertFunc
            // replaces that step, so "abc" becomes its length 3.
            var converting = new RelayCommand<int>(i => number = i, allowConversion: true);
            converting.Execute("12");
            Assert.Equal(12, number);
            converting.ConvertFunc = (object parameter, out int result) => { result = ((string)parameter).Length; return true; };
            Assert.True(converting.CanExecute("abc"));
            converting.Execute("abc");
            Assert.Equal(3, number);

            var strict = new RelayCommand<int>(i => number = i);
            // Without conversion, a string parameter for an int command is refused: Execute does
            // nothing and number keeps 3.
            strict.Execute("5");
            Assert.False(strict.CanExecute("5"));
            Assert.Equal(3, number);
        }
    }
}
