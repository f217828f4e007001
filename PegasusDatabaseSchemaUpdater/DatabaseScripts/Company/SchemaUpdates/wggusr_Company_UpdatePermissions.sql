-- Permissions of table [wggusr]: the roles get no grants beyond their membership.
SELECT ''
