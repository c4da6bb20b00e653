// The files the pages load that are built, not kept: the libraries' built files, copied from
// node_modules to wwwroot/lib (the layout links them as ~/lib/<library>/...), and the minified
// form (.min.js) of the project's own scripts in wwwroot/js, which the views load outside
// Development. npm ci and npm install run it (postinstall).
const fs = require('fs');
const path = require('path');
const { minify } = require('terser');

const files = {
    'jquery': { 'dist': '' },
    'bootstrap': { 'dist': '' },
    'font-awesome': { 'css': 'css', 'fonts': 'fonts' },
    'moment': { 'min/moment.min.js': 'moment.min.js' },
    'daterangepicker': { 'daterangepicker.js': 'daterangepicker.js', 'daterangepicker.css': 'daterangepicker.css' },
    'jquery-ui': { '../jquery-ui-dist/jquery-ui.min.js': 'jquery-ui.min.js', '../jquery-ui-dist/jquery-ui.min.css': 'jquery-ui.min.css', '../jquery-ui-dist/images': 'images' },
    'jquery.scrollbar': { 'jquery.scrollbar.min.js': 'jquery.scrollbar.min.js', 'jquery.scrollbar.css': 'jquery.scrollbar.css' },
    'daypilot': { '../@daypilot/daypilot-lite-javascript/daypilot-javascript.min.js': 'daypilot-javascript.min.js' }
};

for (const [library, paths] of Object.entries(files)) {
    for (const [from, to] of Object.entries(paths)) {
        fs.cpSync(path.join(__dirname, 'node_modules', library, from), path.join(__dirname, 'wwwroot', 'lib', library, to), { recursive: true });
    }
}

(async () => {
    const scripts = path.join(__dirname, 'wwwroot', 'js');
    for (const file of fs.readdirSync(scripts, { recursive: true }).filter(f => f.endsWith('.js') && !f.endsWith('.min.js'))) {
        const result = await minify(fs.readFileSync(path.join(scripts, file), 'utf8'));
        fs.writeFileSync(path.join(scripts, file.replace(/\.js$/, '.min.js')), result.code);
    }
})();
