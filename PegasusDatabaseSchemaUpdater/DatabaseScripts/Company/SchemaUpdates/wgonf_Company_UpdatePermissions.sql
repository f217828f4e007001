-- Permissions of table [wgonf]: the roles get no grants beyond their membership.
SELECT ''
