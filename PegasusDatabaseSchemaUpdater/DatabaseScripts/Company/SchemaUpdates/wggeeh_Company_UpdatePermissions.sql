-- Permissions of table [wggeeh]: the roles get no grants beyond their membership.
SELECT ''
