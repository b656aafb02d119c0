<%@ Page Language="C#" %>
<%-- The host page of SudokuFrontEnd.xap. It has no DOCTYPE, so it renders in quirks mode, where the
     unitless sizes that SudokuPage.ResizePlugin2 writes count as pixels. --%>
<html>
<head>
    <title>Sudoku</title>
    <style type="text/css">
        html, body { height: 100%; overflow: auto; }
        body { padding: 0; margin: 0; }
        #silverlightControlHost { height: 100%; }
    </style>
</head>
<body>
    <div id="silverlightControlHost">
        <object id="SudokuPlugin" data="data:application/x-silverlight-2," type="application/x-silverlight-2" width="100%" height="100%">
            <param name="source" value="ClientBin/SudokuFrontEnd.xap" />
            <param name="background" value="white" />
            <param name="minRuntimeVersion" value="5.0.61118.0" />
            <param name="autoUpgrade" value="true" />
            This page needs the Silverlight 5 plug-in.
        </object>
    </div>
</body>
</html>
