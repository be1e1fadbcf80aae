using System;
using System.Collections;
using Aspose.Words;
using Aspose.Words.Layout;

internal class PageExtractor
{
	private NodePageMap pageMap;

	public PageExtractor(LayoutCollector collector)
	{
		this.pageMap = SingletonHolder482.goj(collector);
		SingletonHolder483.gol(this.pageMap);
	}

	public Document ExtractPage(int page)
	{
		return SingletonHolder484.gon(this, page, page);
	}

	public Document ExtractPages(int startPage, int endPage)
	{
		Document document = (Document)SingletonHolder485.gop(this).Clone(false);
		IEnumerator enumerator = SingletonHolder486.gor(this.pageMap, startPage, endPage, NodeType.Section).GetEnumerator();
		try
		{
			while (enumerator.MoveNext())
			{
				Section section = (Section)enumerator.Current;
				document.AppendChild(document.ImportNode(section, true));
			}
		}
		finally
		{
			IDisposable disposable = enumerator as IDisposable;
			if (disposable != null)
			{
				disposable.Dispose();
			}
		}
		return document;
	}

	internal Document SourceDocument
	{
		get
		{
			return SingletonHolder487.got(this.pageMap);
		}
	}
}
