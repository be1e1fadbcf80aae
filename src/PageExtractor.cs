/*
 * Builds new documents that hold only the sections falling in a page range. The constructor builds
 * a NodePageMap from a layout collector and splits nodes across pages once, so each later
 * extraction only copies the sections the map reports for the range.
 */
using System;
using System.Collections;
using Aspose.Words;
using Aspose.Words.Layout;

internal class PageExtractor
{
	private NodePageMap pageMap;

	public PageExtractor(LayoutCollector collector)
	{
		this.pageMap = new NodePageMap(collector);
		this.pageMap.SplitNodesAcrossPages();
	}

	public Document ExtractPage(int page)
	{
		return this.ExtractPages(page, page);
	}

	public Document ExtractPages(int startPage, int endPage)
	{
		// Clone(false) copies the document node without its children, so the result starts empty
		// and only the imported sections appear in it.
		Document document = (Document)SourceDocument.Clone(false);
		IEnumerator enumerator = this.pageMap.GetNodesInPageRange(startPage, endPage, NodeType.Section).GetEnumerator();
		try
		{
			while (enumerator.MoveNext())
			{
				Section section = (Section)enumerator.Current;
				// A deep import copies each section with all its content into the new document.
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

	private Document SourceDocument
	{
		get
		{
			return pageMap.SourceDocument;
		}
	}
}
