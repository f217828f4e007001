-- Permissions of table [ltabl]: the roles get no grants beyond their membership.
SELECT ''
