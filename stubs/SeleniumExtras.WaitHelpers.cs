// Stand-in for the DotNetSeleniumExtras.WaitHelpers package, which is not served here.
// FormTrainer.cs imports the namespace but calls none of its members, so it stays empty.
namespace SeleniumExtras.WaitHelpers
{
}
