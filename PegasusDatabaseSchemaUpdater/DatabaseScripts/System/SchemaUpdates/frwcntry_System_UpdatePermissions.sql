-- Permissions of table [frwcntry]: the roles get no grants beyond their membership.
SELECT ''
