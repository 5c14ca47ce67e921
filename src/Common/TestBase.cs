using NUnit.Framework;

namespace ProcessManager2.Common
{
    public abstract class TestBase
    {
        [SetUp]
        protected virtual void Setup()
        {
        }

        [TearDown]
        protected virtual void Teardown()
        {
        }
    }
}
