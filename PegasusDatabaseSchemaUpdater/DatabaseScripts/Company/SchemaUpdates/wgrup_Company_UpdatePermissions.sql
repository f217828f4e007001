-- Permissions of table [wgrup]: the roles get no grants beyond their membership.
SELECT ''
